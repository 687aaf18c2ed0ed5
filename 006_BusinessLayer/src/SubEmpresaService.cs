/*
 * Creates, edits and lists SubEmpresa records scoped to the company in the token. Writes map a DTO
 * to the entity and then stamp user and company ids from the token, so a record always belongs to
 * the caller's company. Reads project straight from the repository and filter on IdEmpresa, except
 * GetById.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.SubEmpresa;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLayer;

public class SubEmpresaService : GenericService<SubEmpresa>, ISubEmpresaService
{
    private readonly ISubEmpresaRepository _subEmpresaRepository;
    private readonly IMapper _mapper;
    public SubEmpresaService(ISubEmpresaRepository subEmpresaRepository,
        IMapper mapper) : base(subEmpresaRepository)
    {
        _subEmpresaRepository = subEmpresaRepository;
        _mapper = mapper;
    }
    /// <summary>
    /// IdEmpresa is always taken from the token, never from the DTO.
    /// </summary>
    public async Task Add(SubEmpresaDTOCreate subEmpresaDTOCreate, TokenInfo TokenInfo)
    {
        SubEmpresa resulMap = _mapper.Map<SubEmpresa>(subEmpresaDTOCreate);
        resulMap.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
        resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
        resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
        await _subEmpresaRepository.Add(resulMap);
    }
    public async Task Update(Guid id,SubEmpresaDTOEdit subEmpresaDTOEdit, TokenInfo TokenInfo)
    {
        // A missing id throws KeyNotFoundException and another company's record throws
        // UnauthorizedAccessException, both before any mapping. The DTO is then mapped onto the
        // loaded entity in place.
        Task<SubEmpresa> subEmpresaResult = _subEmpresaRepository.GetById(id);
        if (subEmpresaResult.Result == null) throw new KeyNotFoundException();
        if (subEmpresaResult.Result.IdEmpresa != Guid.Parse(TokenInfo.IdEm)) throw new UnauthorizedAccessException();
        SubEmpresa resulMap = _mapper.Map<SubEmpresaDTOEdit, SubEmpresa>(subEmpresaDTOEdit, subEmpresaResult.Result);
        resulMap.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
        resulMap.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
        await _subEmpresaRepository.Update(resulMap);
    }
    public async Task<SubEmpresaDTOView> GetById(Guid id)
    {
        return await _subEmpresaRepository.GetByProjected<SubEmpresaDTOView>(id);
    }
    public IEnumerable<SubEmpresaDTOView> GetAll(TokenInfo TokenInfo)
    {
        // Ordered by RazonSocial; GetAllSelect returns the same company filter unordered.
        return _subEmpresaRepository.GetAllProjected<SubEmpresaDTOView>().Where(x => x.IdEmpresa == Guid.Parse(TokenInfo.IdEm)).OrderBy(x => x.RazonSocial).ToList();
    }
    public IEnumerable<SubEmpresaSelectDTOView> GetAllSelect(TokenInfo TokenInfo)
    {
        return _subEmpresaRepository.GetAllProjected<SubEmpresaSelectDTOView>().Where(x => x.IdEmpresa == Guid.Parse(TokenInfo.IdEm)).ToList();
    }
    public IEnumerable<SubEmpresaDTOView> GetAllEmpresaClientes(TokenInfo TokenInfo)
    {
        // Same as GetAll but drops sub-companies of one fixed IdTipoEmpresa.
        return _subEmpresaRepository.GetAllProjected<SubEmpresaDTOView>().Where(x => x.IdEmpresa == Guid.Parse(TokenInfo.IdEm) && x.IdTipoEmpresa != Guid.Parse("e626ea69-e995-4462-be9a-905326711780")).OrderBy(x => x.RazonSocial).ToList();
    }

}

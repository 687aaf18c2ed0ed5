/*
 * Manages bank account records for the company in the caller's token. Add maps the create DTO to
 * an entity and stamps company and user ids from the token. Update loads the stored entity,
 * rejects it if it is missing or belongs to another company, then maps the edit DTO onto it. The
 * list reads keep only the token's company and sort by bank name, and the select list also
 * requires Estado to be true.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.CuentaBancaria;
using Domain.DTOs.DeduccionLegal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLayer
{
    public class CuentaBancariaService : GenericService<CuentaBancaria>, ICuentaBancariaService
    {
        private readonly ICuentaBancariaRepository _cuentaBancariaRepository;
        private readonly IMapper _mapper;

        public CuentaBancariaService(ICuentaBancariaRepository cuentaBancariaRepository, IMapper mapper) : base(cuentaBancariaRepository)
        {
            _cuentaBancariaRepository = cuentaBancariaRepository;
            _mapper = mapper;
        }

        public async Task Add(CuentaBancariaDTOCreate cuentaBancariaDTOCreate, TokenInfo TokenInfo)
        {
            var saveCuentaBancaria = _mapper.Map<CuentaBancaria>(cuentaBancariaDTOCreate);
            // Guid.Parse throws FormatException when a token id is not valid GUID text, so a
            // malformed token fails before anything is saved.
            saveCuentaBancaria.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs);
            saveCuentaBancaria.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            saveCuentaBancaria.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);

            await _cuentaBancariaRepository.Add(saveCuentaBancaria);
        }
        public async Task Update(Guid id, CuentaBancariaDTOEdit cuentaBancariaDTOEdit, TokenInfo TokenInfo)
        {
            var cuentaBancaria = _cuentaBancariaRepository.GetById(id);
            // Reading Result waits for the lookup, and later lines reuse the same task, so the
            // entity is fetched only once.
            if (cuentaBancaria.Result == null) throw new KeyNotFoundException();
            if (cuentaBancaria.Result.IdEmpresa != Guid.Parse(TokenInfo.IdEm))
                throw new UnauthorizedAccessException();
            var saveCuentaBancaria = _mapper.Map(cuentaBancariaDTOEdit, cuentaBancaria.Result);

            // The company id is set again after mapping, so the token's company overrides whatever
            // the mapping wrote.
            saveCuentaBancaria.IdEmpresa = Guid.Parse(TokenInfo.IdEm);
            saveCuentaBancaria.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);

            await _cuentaBancariaRepository.Update(saveCuentaBancaria);
        }
        public async Task<CuentaBancariaDTOView> GetBy(Guid id)
        {
            return await _cuentaBancariaRepository.GetByProjected<CuentaBancariaDTOView>(id);
        }
        public IEnumerable<CuentaBancariaDTOView> GetAll(TokenInfo tokenInfo)
        {
            // ToList runs the query here instead of when the caller enumerates.
            return _cuentaBancariaRepository.GetAllProjected<CuentaBancariaDTOView>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm)).OrderBy(x => x.NombreBanco).ToList();
        }

        public IEnumerable<CuentaBancariaDTOViewSelect> GetAllSelect(TokenInfo tokenInfo)
        {
            return _cuentaBancariaRepository.GetAllProjected<CuentaBancariaDTOViewSelect>().Where(x => x.IdEmpresa == Guid.Parse(tokenInfo.IdEm) && x.Estado == true).OrderBy(x => x.NombreBanco).ToList();
        }
    }
}

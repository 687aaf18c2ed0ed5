/*
 * Manages fixed charges for the company named in the caller's token. Add maps the create DTO and
 * stamps the company, the creation time and the acting user. Update loads the record, checks
 * ownership and maps the edits onto the loaded entity. GetAll lists the company's charges newest
 * first. GetBy returns null for a record that is missing or belongs to another company.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.CobroFijo;
using System.Linq.Expressions;

namespace BusinessLayer
{
    public class CobroFijoService : GenericService<Domain.CobroFijo>, ICobroFijoService
    {
        private readonly ICobroFijoRepository _cobroFijoRepository;
        private readonly IMapper _mapper;

        public CobroFijoService(ICobroFijoRepository cobroFijoRepository, IMapper mapper)
            : base(cobroFijoRepository)
        {
            _cobroFijoRepository = cobroFijoRepository;
            _mapper = mapper;
        }

        public async Task Add(CobroFijoDTOCreate cobroFijoDTOCreate, TokenInfo tokenInfo)
        {
           var cobroFijo = _mapper.Map<Domain.CobroFijo>(cobroFijoDTOCreate);
            cobroFijo.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            // The creation time is taken from the server clock in UTC and overwrites any value the
            // map set.
            cobroFijo.FechaCreacion = DateTimeOffset.UtcNow;
            cobroFijo.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
            // At creation, the creating user and the last modifying user are the same person.
            cobroFijo.IdUsuarioCreacion = Guid.Parse(tokenInfo.IdUs);
            await _cobroFijoRepository.Add(cobroFijo);
        }


        public async Task Update(Guid id, CobroFijoDTOEdit cobroFijoDTOEdit, TokenInfo tokenInfo)
        {
            var cobroFijo = await _cobroFijoRepository.GetById(id);
            // A record owned by another company throws the same KeyNotFoundException as a missing
            // id.
            if (cobroFijo == null || cobroFijo.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                throw new KeyNotFoundException();
            }
            // The edits are mapped onto the loaded entity, so fields the map does not write keep
            // their stored values.
            var cobroFijoMapper = _mapper.Map(cobroFijoDTOEdit, cobroFijo);
            cobroFijoMapper.IdEmpresa = Guid.Parse(tokenInfo.IdEm);
            cobroFijoMapper.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
            await _cobroFijoRepository.Update(cobroFijoMapper);
        }

        public IEnumerable<CobroFijoDTOView> GetAll(TokenInfo tokenInfo)
        {
            // Results are ordered newest first, the opposite of the partner collection listing.
            return _cobroFijoRepository
                .GetAllProjected<CobroFijoDTOView>()
                .Where(x=> x.IdEmpresa == Guid.Parse(tokenInfo.IdEm))
                .OrderByDescending(x=> x.FechaCreacion)
                .ToList();
        }

        public async Task<CobroFijoDTOView> GetBy(Guid id, TokenInfo tokenInfo)
        {
            var cobroFijo = await _cobroFijoRepository.GetByProjected<CobroFijoDTOView>(id);
            // Ownership is checked on the projected view, so this makes only one repository read.
            if (cobroFijo == null || cobroFijo.IdEmpresa != Guid.Parse(tokenInfo.IdEm))
            {
                return null;
            }
            return cobroFijo;
        }
    }
}

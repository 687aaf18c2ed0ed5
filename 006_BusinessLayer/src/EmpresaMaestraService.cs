/*
 * Adds, edits and reads master-company records. Create and edit DTOs are mapped to entities, and
 * reads go through repository projections to EmpresaMaestraDTOView. Only the user audit fields
 * come from the token, and no company filter is applied to reads.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.EmpresaMaestra;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class EmpresaMaestraService : Generico.GenericService<EmpresaMaestra>, IEmpresaMaestraService
    {
        private readonly IEmpresaMaestraRepository _empresaMaestraRepository;
        private readonly IMapper _mapper;

        public EmpresaMaestraService(IEmpresaMaestraRepository empresaMaestraRepository, IMapper mapper) : base(empresaMaestraRepository)
        {
            _empresaMaestraRepository = empresaMaestraRepository;
            _mapper = mapper;
        }

        public async Task Add(EmpresaMaestraDTOCreate empresaMaestraDTOCreate, TokenInfo TokenInfo)
        {
            var c = _mapper.Map<EmpresaMaestra>(empresaMaestraDTOCreate);
            // Creator and modifier both start as the token's user.
            c.IdUsuarioCreacion = Guid.Parse(TokenInfo.IdUs); c.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);
            await _empresaMaestraRepository.Add(c);
        }

        public async Task Update(Guid id, EmpresaMaestraDTOEdit empresaMaestraDTOEdit, TokenInfo TokenInfo)
        {
            // Reads the fetched entity through the task's Result. A missing id throws
            // KeyNotFoundException, so callers get an exception rather than a status tuple.
            var consulta = _empresaMaestraRepository.GetById(id);
            if (consulta.Result == null) throw new KeyNotFoundException();
            var a = _mapper.Map(empresaMaestraDTOEdit, consulta.Result);

            // On edit, only the modifier id is stamped from the token.
            a.IdUsuarioModificacion = Guid.Parse(TokenInfo.IdUs);

            await _empresaMaestraRepository.Update(a);
        }

        public async Task<EmpresaMaestraDTOView> GetBy(Guid id)
        {
            return await _empresaMaestraRepository.GetByProjected<EmpresaMaestraDTOView>(id);
        }

        public IEnumerable<EmpresaMaestraDTOView> GetAll()
        {
            // Returns the repository projection as given, without filtering or ordering.
            var consulta = _empresaMaestraRepository.GetAllProjected<EmpresaMaestraDTOView>();
            return consulta;
        }
    }
}

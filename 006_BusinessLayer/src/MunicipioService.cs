/*
 * Creates, edits and lists municipalities. Writes map DTOs to entities. The two list methods pass
 * straight through to repository queries that already return MunicipioDTOView, one for all rows
 * and one limited to a department id.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.Municipio;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class MunicipioService : Generico.GenericService<Municipio>, IMunicipioService
    {
        private readonly IMunicipioRepository _municipioRepository;
        private readonly IMapper _mapper;

        public MunicipioService(IMunicipioRepository municipioRepository, IMapper mapper) : base(municipioRepository)
        {
            _municipioRepository = municipioRepository;
            _mapper = mapper;
        }

        public async Task Add(MunicipioDTOCreate municipioDTOCreate)
        {
            var c = _mapper.Map<Municipio>(municipioDTOCreate);

            await _municipioRepository.Add(c);
        }

        public async Task Update(Guid id, MunicipioDTOEdit municipioDTOEdit)
        {
            var consulta = _municipioRepository.GetById(id);
            // A missing id throws KeyNotFoundException with no message; otherwise the edit DTO is
            // mapped onto the fetched entity and saved.
            if (consulta.Result == null) throw new KeyNotFoundException();
            var a = _mapper.Map(municipioDTOEdit, consulta.Result);

            await _municipioRepository.Update(a);
        }

        public IEnumerable<MunicipioDTOView> GetAll()
        {
            var c = _municipioRepository.GetAll();
            return c;
        }

        public IEnumerable<MunicipioDTOView> GetAllDepar(Guid idDepar)
        {
            // Filtering by department is left to the repository's GetAllDepar. No check is made
            // here that idDepar exists, so an unknown id yields whatever that query returns.
            var c = _municipioRepository.GetAllDepar(idDepar);
            return c;
        }
    }
}

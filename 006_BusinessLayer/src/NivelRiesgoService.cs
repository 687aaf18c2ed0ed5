/*
 * Creates and edits risk-level entries by mapping DTOs to entities and saving them through the
 * risk-level repository.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.NivelRiesgo;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class NivelRiesgoService : Generico.GenericService<NivelRiesgo>, INivelRiesgoService
    {
        private readonly INivelRiesgoRepository _nivelRiesgoRepository;
        private readonly IMapper _mapper;

        public NivelRiesgoService(INivelRiesgoRepository nivelRiesgoRepository, IMapper mapper) : base(nivelRiesgoRepository)
        {
            _nivelRiesgoRepository = nivelRiesgoRepository;
            _mapper = mapper;
        }

        public async Task Add(NivelRiesgoDTOCreate nivelRiesgoDTOCreate, TokenInfo TokenInfo)
        {
            var j = _mapper.Map<NivelRiesgo>(nivelRiesgoDTOCreate);

            await _nivelRiesgoRepository.Add(j);
        }

        public async Task Update(Guid id, NivelRiesgoDTOEdit nivelRiesgoDTOEdit, TokenInfo TokenInfo)
        {
            var consulta = _nivelRiesgoRepository.GetById(id);
            // A missing id throws KeyNotFoundException before any mapping; otherwise the DTO's
            // values are copied onto the found entity, which is then saved.
            if (consulta.Result == null) throw new KeyNotFoundException();
            var a = _mapper.Map(nivelRiesgoDTOEdit, consulta.Result);

            await _nivelRiesgoRepository.Update(a);
        }
    }
}

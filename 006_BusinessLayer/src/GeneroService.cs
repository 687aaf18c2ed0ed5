/*
 * Creates and edits gender entries by mapping DTOs to entities and saving them through the gender
 * repository, with no token, company or audit stamping.
 */
using AutoMapper;
using BusinessLayer;
using DataLayer;
using Domain;
using Domain.DTOs.Genero;
using Domain.Utils;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class GeneroService : Generico.GenericService<Genero>, IGeneroService
    {
        private readonly IGeneroRepository _generoRepository;
        private readonly IMapper _mapper;

        public GeneroService(IGeneroRepository generoRepository, IMapper mapper) : base(generoRepository)
        {
            _generoRepository = generoRepository;
            _mapper = mapper;
        }

        public async Task Add(GeneroDTOCreate generoDTOCreate)
        {
            var c = _mapper.Map<Genero>(generoDTOCreate);

            await _generoRepository.Add(c);
        }

        public async Task Update(Guid id, GeneroDTOEdit generoDTOEdit)
        {
            // Awaits the lookup first. A missing id throws KeyNotFoundException with the id in its
            // message; otherwise the edit DTO is mapped onto the found entity before saving.
            var consulta = await _generoRepository.GetById(id);
            if (consulta == null)
                throw new KeyNotFoundException($"Genero {id} no encontrado.");
            var a = _mapper.Map(generoDTOEdit, consulta);

            await _generoRepository.Update(a);
        }
    }
}

/*
 * Creates and updates departments through the injected repository by mapping DTOs to entities. It
 * takes no token, so unlike the other services here it stamps no company or user ids.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Departamento;

namespace BusinessLayer
{
    public class DepartamentoService : GenericService<Departamento>, IDepartamentoService
    {
        private readonly IDepartamentoRepository _departamentoRepository;
        private readonly IMapper _mapper;

        public DepartamentoService(IDepartamentoRepository departamentoRepository, IMapper mapper) : base(departamentoRepository)
        {
            _departamentoRepository = departamentoRepository;
            _mapper = mapper;

        }

        public async Task Add(DepartamentoDTOCreate departamentoDTOCreate)
        {
            var saveDepartamento = _mapper.Map<Departamento>(departamentoDTOCreate);
            await _departamentoRepository.Add(saveDepartamento);
        }

        public async Task Update(Guid id, DepartamentoDTOEdit departamentoDTOEdit)
        {
            var departamento = _departamentoRepository.GetById(id);
            // An unknown id raises KeyNotFoundException before any mapping, and Result blocks
            // until the lookup completes.
            if (departamento.Result == null) throw new KeyNotFoundException();

            // The edit DTO is copied onto the loaded entity, and that same instance is handed to
            // Update.
            var saveDepartamento = _mapper.Map(departamentoDTOEdit, departamento.Result);
            await _departamentoRepository.Update(saveDepartamento);
        }
    }
}

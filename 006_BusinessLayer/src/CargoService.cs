/*
 * Turns position create and edit DTOs into Cargo entities with AutoMapper and saves them through
 * the position repository. The generic base class handles the remaining operations.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Cargo;

namespace BusinessLayer
{
    public class CargoService : GenericService<Cargo>, ICargoService
    {
        private readonly ICargoRepository _cargoRepository;
        private readonly IMapper _mapper;

        public CargoService(ICargoRepository cargoRepository, IMapper mapper)
            :base(cargoRepository)
        {
            _cargoRepository = cargoRepository;
            _mapper = mapper;
        }

        public async Task Add(CargoDTOCreate cargoDTOCreate)
        {
            await _cargoRepository.Add(_mapper.Map<Cargo>(cargoDTOCreate));
        }

        public async Task Update(Guid id, CargoDTOEdit cargoDTOEdit)
        {
            // Result waits for the lookup. A missing id throws KeyNotFoundException, and otherwise
            // the DTO is mapped onto the loaded entity and then saved.
            var cargo = _cargoRepository.GetById(id);
            if (cargo.Result == null) throw new KeyNotFoundException();
            await _cargoRepository.Update(_mapper.Map(cargoDTOEdit, cargo.Result));
        }
    }
}

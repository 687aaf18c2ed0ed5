/*
 * Adds a DTO create and an id-based DTO edit for Cargo to the generic service.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.Cargo;

namespace BusinessLayer;

public interface ICargoService : IGenericService<Cargo>
{
    Task Add(CargoDTOCreate cargonDTOCreate);
    Task Update(Guid id, CargoDTOEdit cargonDTOEdit);
}

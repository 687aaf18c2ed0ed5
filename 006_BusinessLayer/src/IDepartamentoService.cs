/*
 * Adds a DTO create and an id-based DTO edit for Departamento to the generic service.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.Departamento;

namespace BusinessLayer;

public interface IDepartamentoService : IGenericService<Departamento>
{
    Task Add(DepartamentoDTOCreate departamentoDTOCreate);
    Task Update(Guid id, DepartamentoDTOEdit departamentoDTOEdit);
}

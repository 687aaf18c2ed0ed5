/*
 * Adds a DTO create and an id-based DTO edit for Banco to the generic service.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.Banco;

namespace BusinessLayer;

public interface IBancoService : IGenericService<Banco>
{
    Task Add(BancoDTOCreate bancoDTOCreate);
    Task Update(Guid id, BancoDTOEdit bancoDTOEdit);
}

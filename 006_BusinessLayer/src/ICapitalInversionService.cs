/*
 * Declares capital-investment operations on top of the generic CRUD contract: creating and editing
 * from DTOs, and reading single or all records as view DTOs. Each operation receives the caller's
 * token info.
 */
using BusinessLayer.Generico;
using Domain;
using Domain.DTOs.CapitalInversion;

namespace BusinessLayer;

public interface ICapitalInversionService : IGenericService<CapitalInversion>
{
    Task Add(CapitalInversionDTOCreate capitalInversionDTOCreate, TokenInfo TokenInfo);
    Task Update(Guid id, CapitalInversionDTOEdit capitalInversionDTOEdit, TokenInfo TokenInfo);
    Task<CapitalInversionDTOView> GetBy(Guid id, TokenInfo tokenInfo);
    IEnumerable<CapitalInversionDTOView> GetAll(TokenInfo tokenInfo);
}

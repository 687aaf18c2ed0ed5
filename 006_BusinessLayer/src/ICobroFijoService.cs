/*
 * Extends the generic CobroFijo contract with DTO-based create and edit plus single and full view
 * reads. Every member receives the caller's TokenInfo.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.CobroFijo;

namespace BusinessLayer;

public interface ICobroFijoService:IGenericService<Domain.CobroFijo>
{
    Task<CobroFijoDTOView> GetBy(Guid id, TokenInfo tokenInfo);
    IEnumerable<CobroFijoDTOView> GetAll(TokenInfo tokenInfo);
    Task Add(CobroFijoDTOCreate cobroFijoDTOCreate,TokenInfo TokenInfo);
    Task Update(Guid id,CobroFijoDTOEdit cobroFijoDTOEdit,TokenInfo TokenInfo);

}

/*
 * Gives the generic DeduccionLegal service DTO create, edit and lookup. GetAll is redeclared with
 * new to take a TokenInfo and return view DTOs.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.DeduccionLegal;

namespace BusinessLayer;

public interface IDeduccionLegalService:IGenericService<DeduccionLegal>
{
    Task Add(DeduccionLegalDTOCreate deduccionLegalDTOCreate, TokenInfo tokenInfo);
    new IEnumerable<DeduccionLegalDTOView> GetAll(TokenInfo tokenInfo);
    Task<DeduccionLegalDTOView> GetBy(Guid id);
    Task Update(Guid id, DeduccionLegalDTOEdit deduccionLegalDTOEdit, TokenInfo tokenInfo);
}

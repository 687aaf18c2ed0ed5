/*
 * Extends the generic CreditoConsumo service with reads and writes that take a TokenInfo and work
 * on DTOs. Writes and the estado toggle return a success flag and message. GetAll is redeclared
 * with the new modifier to take a TokenInfo and return view DTOs.
 */
using Domain;
using BusinessLayer.Generico;
using DataLayer;
using Domain.DTOs.Reporte;
using Domain.DTOs.CreditoConsumo;

namespace BusinessLayer;


public interface ICreditoConsumoService : IGenericService<CreditoConsumo>
{
    IEnumerable<CreditoConsumoDTOViewReporte> GetAllReporte(TokenInfo tokenInfo);
    Task<(bool Respuesta,string Mensaje)> UpdateEstado(Guid id, bool estado, TokenInfo tokenInfo);
    new IEnumerable<CreditoConsumoDTOView> GetAll(TokenInfo tokenInfo);
    Task<CreditoConsumoDTOViewBy> GetBy(Guid id);
    Task<(bool Respuesta, string Mensaje)> Add(CreditoConsumoDTOCreate creditoConsumoDTOCreate, TokenInfo tokenInfo);
    Task<(bool Respuesta, string Mensaje)> Update(Guid id, CreditoConsumoDTOEdit creditoConsumoDTOEdit, TokenInfo tokenInfo);
}

/*
 * Adds a DTO create and an id-based DTO edit for DetalleCreditoConsumo. Both take a TokenInfo and
 * return a success flag and message rather than the entity.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.DetalleCreditoConsumo;

namespace BusinessLayer;

public interface IDetalleCreditoConsumoService : IGenericService<DetalleCreditoConsumo>
{
    Task<(bool Respuesta, string Mensaje)> Add(DetalleCreditoConsumoDTOCreate detalleCreditoConsumoDTOCreate, TokenInfo tokenInfo);
    Task<(bool Respuesta, string Mensaje)> Update(Guid id, DetalleCreditoConsumoDTOEdit detalleCreditoConsumoDTOEdit, TokenInfo tokenInfo);
}

/*
 * Extends the generic CobroAliado contract with a state-change update that returns a success flag
 * and message, a single detailed view, and a table filtered by state id.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.Utils;
using Domain.DTOs.CobroAliado;

namespace BusinessLayer;

public interface ICobroAliadoService : IGenericService<CobroAliado>
{
    Task<(bool Respuesta, string Mensaje)> Update(Guid id, CambioEstado cambioEstado,TokenInfo tokenInfo);
    Task<CobroAliadoDTOViewBy> GetBy(Guid id, TokenInfo tokenInfo);
    IEnumerable<CobroAliadoDTOView> GetAllTable(Guid IdEstadoCobro, TokenInfo tokenInfo);
    
}

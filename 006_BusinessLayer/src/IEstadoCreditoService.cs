/*
 * Adds to the generic EstadoCredito contract a nullable view lookup and three synchronous view
 * listings, none of which takes a filter or TokenInfo.
 */
using BusinessLayer.Generico;
using Domain.DTOs.EstadoCredito;
using Domain;

namespace BusinessLayer
{
    public interface IEstadoCreditoService : IGenericService<EstadoCredito>
    {
        IEnumerable<EstadoCreditoDTOView> GetAllCredito();
        Task<EstadoCreditoDTOView?> GetBy(Guid id);
        IEnumerable<EstadoCreditoDTOView> GetAllDetalleConsumo();
        IEnumerable<EstadoCreditoDTOView> GetAllCobroTrabajadores();
    }
}

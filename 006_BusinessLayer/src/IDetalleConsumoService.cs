/*
 * Declares the consumption-detail operations: listings filtered by credit estado, by date range or
 * by sub-empresa, desembolso views and reports, and state changes. Every write-like call returns a
 * success flag and message and takes a TokenInfo; this covers Add, Patch, PatchDesembolso,
 * CobrosSinRealizar and EliminarCobroFijo. PatchDesembolso also carries a numFactura, a cuenta
 * string and an idCuentaBancaria.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.DetalleConsumo;
using Domain.Utils;
using Domain.DTOs.Reporte;

namespace BusinessLayer;

public interface IDetalleConsumoService : IGenericService<DetalleConsumo>
{
    IEnumerable<DetalleConsumoDTOView> GetAllDetalleConsumos(TokenInfo tokenInfo, Guid idEstadoCredito);
    IEnumerable<DetalleDesembolsoDTOViewTable> GetAllDesembolsos(TokenInfo tokenInfo, Guid idEstadoCredito);
    Task<DetalleDesembolsoDTOViewBY> GetBy(Guid id);
    /// <summary>
    /// This shares the generic GetById name but returns a DetalleConsumoDTOViewBY, while GetBy
    /// above returns a desembolso view for an id.
    /// </summary>
    Task<DetalleConsumoDTOViewBY> GetById(Guid id);
    IEnumerable<DetalleConsumoDTOView> GetAll( Guid idEstadoCredito, DateTimeOffset fechaInicio, DateTimeOffset fechaFinal, TokenInfo tokenInfo);
    Task<DetalleConsumoDTOView> GetByTrabajador(Guid idTrabajador);
    Task<(bool Respuesta, string Mensaje)> Patch(Guid id, Guid idEstado,TokenInfo TokenInfo);
    Task<(bool Respuesta, string Mensaje)> Add(DetalleConsumoDTOCreate detalleConsumoDTOCreate, TokenInfo TokenInfo);
    IEnumerable<DetalleConsumoDTOPagoAliadoView> GetAllPagoAlido(DateTimeOffset FechaFinal, Guid IdSubEmpresa,TokenInfo tokenInfo);
    IEnumerable<DetalleConsumoDTOView> GetAllEnRevisionCobroFijo(TokenInfo tokenInfo);
    Task<(bool Respuesta, string Mensaje)> AddConsumoCobroFjo( DetalleConsumoCobroFijoDTOCreate detalleConsumoDTOCreate, TokenInfo TokenInfo);
    Task<(bool Respuesta, string Mensaje)> PatchDesembolso(Guid id, Guid idEstado,string numFactura, TokenInfo TokenInfo, string cuenta, Guid idCuentaBancaria);
    IEnumerable<DetalleDesembolsoDTOViewReporte> GetAllDesembolsosRealizadosReporte(TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal);
    Task<(bool Respuesta, string Mensaje)> CobrosSinRealizar(Guid idEstado, TokenInfo TokenInfo);
    Task<(bool Respuesta, string Mensaje)> EliminarCobroFijo(Guid IdDetalleConsumo, TokenInfo TokenInfo);
}

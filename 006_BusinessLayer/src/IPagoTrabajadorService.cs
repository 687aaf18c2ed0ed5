/*
 * Covers worker payments in two flavours, regular and individual, plus partial payments (abonos),
 * each call scoped by TokenInfo. Writes return a success flag with a message; reads return
 * nullable single views or lists filtered by a payment-status Guid.
 */
using BusinessLayer.Generico;
using Domain.DTOs.PagoTrabajador;
using Domain;
using Domain.DTOs.AbonoPago;
using Domain.DTOs.Reporte;
using Domain.Utils;

namespace BusinessLayer
{
    public interface IPagoTrabajadorService : IGenericService<PagoTrabajador>
    {
        Task<(bool success, string message)> Add(PagoTrabajadorDTOCreate pagoTrabajadorDTOCreate, TokenInfo tokenInfo);
        Task<PagoTrabajadorDTOViewBy?> GetBy(Guid id, TokenInfo tokenInfo);
        /// <summary>
        /// IdEstadoCobroPago restricts the list to one status; GetAllTableIndividual takes the same
        /// filter for individual payments.
        /// </summary>
        IEnumerable<PagoTrabajadorDTOView> GetAllTable(Guid IdEstadoCobroPago, TokenInfo tokenInfo);
        /// <summary>
        /// Changes state through CambioEstado, mirroring the PagoAliado service's Update.
        /// </summary>
        Task<(bool success, string message)> Update(Guid id, CambioEstado cambioEstado, TokenInfo tokenInfo);
        /// <summary>
        /// Note the argument order: token first, then start and end dates, unlike the consumption
        /// report.
        /// </summary>
        IEnumerable<PagoTrabajdoresDTOViewReporte> GetGananciaSubEmpresa(TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal);
        /// <summary>
        /// Individual counterpart of Add, with its own create DTO and matching GetByIndividual
        /// view.
        /// </summary>
        Task<(bool success, string message)> AddIndividual(PagoTrabajadorIndividualDTOCreate pagoTrabajadorDTOCreate, TokenInfo TokenInfo);
        Task<PagoTrabajadorIndividualDTOViewBy?> GetByIndividual(Guid id, TokenInfo tokenInfo);
        IEnumerable<PagoTrabajadorIndividualDTOView> GetAllTableIndividual(Guid IdEstadoCobroPago, TokenInfo tokenInfo);
        /// <summary>
        /// Records an abono; GetAbonosByIdpago lists those for one payment.
        /// </summary>
        Task<(bool success, string message)> AddAbonos(AbonoPagoDTOCreate abonoPagoDTOCreate, TokenInfo TokenInfo);
        /// <summary>
        /// Returns AbonoPago entities rather than DTOs, and none for a payment of another company.
        /// </summary>
        IEnumerable<AbonoPago> GetAbonosByIdpago(Guid IdPagoTrajador, TokenInfo tokenInfo);


    }
}

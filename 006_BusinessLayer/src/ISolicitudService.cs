/*
 * Covers requests: creation, editing, two distinct state changes (Patch and PatchDesembolso),
 * listings by request kind and a date-range report. Status changes and creation return a success
 * flag with a message, while Update returns no result.
 */
using BusinessLayer.Generico;
using Domain;
using Domain.DTOs.Reporte;
using Domain.DTOs.Solicitud;

namespace BusinessLayer
{
    public interface ISolicitudService : IGenericService<Solicitud>
    {
        Task<(bool success, string message)> Add(SolicitudDTOCreate solicitudDTOCreate, TokenInfo TokenInfo);
        Task<SolicitudDTOViewBy?> GetBy(Guid id);
        /// <summary>
        /// Unlike Add and the patch methods, returns no outcome tuple, so failure can only surface
        /// as an exception.
        /// </summary>
        Task Update(Guid id, SolicitudDTOEdit solicitudDTOEdit, TokenInfo TokenInfo);
        /// <summary>
        /// Sets the request to the state idEstado; PatchDesembolso has the same shape for
        /// disbursement requests.
        /// </summary>
        Task<(bool success, string message)> Patch(Guid id, Guid idEstado, TokenInfo TokenInfo);
        IEnumerable<SolicitudDTOView> GetAllTrabajador(TokenInfo tokenInfo);
        /// <summary>
        /// Both this and the disbursement listing take the status Guid to list by.
        /// </summary>
        IEnumerable<SolicitudCADTOView> GetAllSolicitudesCreditoAumento(TokenInfo tokenInfo, Guid idEstadoSolicitud);
        IEnumerable<SolicitudDesembolsoDTOView> GetAllSolicitudesDesembolso(TokenInfo tokenInfo, Guid idEstadoSolicitud);
        Task<(bool success, string message)> PatchDesembolso(Guid id, Guid idEstado, TokenInfo TokenInfo);
        /// <summary>
        /// IdTipoSolictud is nullable, unlike the other Guid filters in this interface; dates
        /// follow the token.
        /// </summary>
        IEnumerable<SolicitudDTOViewReporte> GetAllSolicitudesReporte(Guid? IdTipoSolictud, TokenInfo tokenInfo, DateOnly fechaInicio, DateOnly fechaFinal);
    }
}

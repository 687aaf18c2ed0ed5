/*
 * Adds token-aware create, state change and reads for PagoAliado, with writes reporting their
 * outcome as a success flag plus message.
 */
using BusinessLayer.Generico;
using Domain.DTOs.PagoAliado;
using Domain;
using System.Collections.Generic;
using System;
using Domain.Utils;

namespace BusinessLayer
{
    public interface IPagoAliadoService : IGenericService<PagoAliado>
    {
        /// <summary>
        /// Callers must inspect the returned success flag, since the Task result carries the
        /// outcome.
        /// </summary>
        Task<(bool success, string message)> Add(PagoAliadoDTOCreate pagoAliadoDTOCreate, TokenInfo tokenInfo);
        /// <summary>
        /// Takes a CambioEstado value instead of an edit DTO, so this overload only moves a payment
        /// between states.
        /// </summary>
        Task<(bool success, string message)> Update(Guid id, CambioEstado cambioEstado, TokenInfo tokenInfo);
        Task<PagoAliadoDTOViewBy?> GetBy(Guid id, TokenInfo tokenInfo);
        /// <summary>
        /// Scoped by the caller's token, as GetBy is.
        /// </summary>
        IEnumerable<PagoAliadoDTOView> GetAllTable(TokenInfo tokenInfo);
    }
}

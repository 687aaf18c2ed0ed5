/*
 * Adds a token-aware create for PagoCreditoConsumo returning a success flag and message, and a
 * report over a date range.
 */
using BusinessLayer.Generico;
using Domain;
using Domain.DTOs;
using System.Collections.Generic;
using Domain.DTOs.Reporte;
using System;

namespace BusinessLayer
{
    public interface IPagoCreditoConsumoService : IGenericService<PagoCreditoConsumo>
    {
        Task<(bool success, string message)> Add(PagoCreditoConsumoDTOCreate pagoCreditoConsumoDTOCreate, TokenInfo TokenInfo);
        /// <summary>
        /// The range is given as two DateOnly values, start first, then end, before the token.
        /// </summary>
        IEnumerable<PagoCreditoConsumoDTOViewReporte> GetAllReporte(DateOnly fechaInicio, DateOnly fechaFinal, TokenInfo tokenInfo);
    }
}

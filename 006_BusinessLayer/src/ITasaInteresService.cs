/*
 * Adds DTO-based create and edit for TasaInteres, a nullable view lookup and token-scoped listings
 * split into active and inactive rates.
 */
using BusinessLayer.Generico;
using Domain.DTOs.TasaInteres;
using Domain;

namespace BusinessLayer
{
    public interface ITasaInteresService : IGenericService<TasaInteres>
    {
        Task<TasaInteresDTOView?> GetBy(Guid id);
        /// <summary>
        /// Inactive and active rates come from separate calls, both taking the caller's token.
        /// </summary>
        IEnumerable<TasaInteresDTOView> GetAllInactivos(TokenInfo tokenInfo);
        IEnumerable<TasaInteresDTOView> GetAllActivos(TokenInfo tokenInfo);
        Task Add(TasaInteresDTOCreate tasaInteresDTOCreate, TokenInfo TokenInfo);
        Task Update(Guid id, TasaInteresDTOEdit tasaInteresDTOEdit, TokenInfo TokenInfo);
    }
}

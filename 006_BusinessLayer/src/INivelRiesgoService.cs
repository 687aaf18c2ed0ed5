/*
 * Adds DTO-based create and edit overloads for NivelRiesgo, each carrying the caller's TokenInfo
 * alongside the data.
 */
using BusinessLayer.Generico;
using Domain;
using Domain.DTOs.NivelRiesgo;

namespace BusinessLayer
{
    public interface INivelRiesgoService : IGenericService<NivelRiesgo>
    {
        Task Add(NivelRiesgoDTOCreate nivelRiesgoDTOCreate, TokenInfo TokenInfo);
        Task Update(Guid id, NivelRiesgoDTOEdit nivelRiesgoDTOEdit, TokenInfo TokenInfo);
    }
}

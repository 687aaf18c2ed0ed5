/*
 * Adds DTO-based create and edit overloads for TipoContrato that take no TokenInfo.
 */
using BusinessLayer.Generico;
using Domain.DTOs.TipoContrato;
using Domain;

namespace BusinessLayer
{
    public interface ITipoContratoService : IGenericService<TipoContrato>
    {
        Task Add(TipoContratoDTOCreate tipoContratoDTOCreate);
        Task Update(Guid id, TipoContratoDTOEdit tipoContratoDTOEdit);
    }
}

/*
 * Adds DTO-based create and edit overloads for TipoDocumento that take no TokenInfo.
 */
using BusinessLayer.Generico;
using Domain.DTOs.TipoDocumento;
using Domain;

namespace BusinessLayer
{
    public interface ITipoDocumentoService : IGenericService<TipoDocumento>
    {
        Task Add(TipoDocumentoDTOCreate tipoDocumentoDTOCreate);
        Task Update(Guid id, TipoDocumentoDTOEdit tipoDocumentoDTOEdit);

    }
}

/*
 * Adds DTO-based create and edit overloads for TipoCuenta, without a caller token.
 */
using BusinessLayer.Generico;
using Domain.DTOs.TipoCuenta;
using Domain;

namespace BusinessLayer
{
    public interface ITipoCuentaService : IGenericService<TipoCuenta>
    {
        Task Add(TipoCuentaDTOCreate tipoCuentaDTOCreate);
        Task Update(Guid id, TipoCuentaDTOEdit tipoCuentaDTOEdit);
    }
}

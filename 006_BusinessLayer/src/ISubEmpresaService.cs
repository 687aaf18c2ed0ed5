/*
 * Adds token-scoped listings and DTO-based create and edit for SubEmpresa, plus a view lookup.
 */
using BusinessLayer.Generico;
using Domain.DTOs.SubEmpresa;
using Domain;

namespace BusinessLayer
{
    public interface ISubEmpresaService : IGenericService<SubEmpresa>
    {
        IEnumerable<SubEmpresaSelectDTOView> GetAllSelect(TokenInfo TokenInfo);
        Task Add(SubEmpresaDTOCreate subEmpresaDTOCreate, TokenInfo TokenInfo);
        Task Update(Guid id, SubEmpresaDTOEdit subEmpresaDTOEdit, TokenInfo TokenInfo);
        /// <summary>
        /// Same name and parameter type as the inherited GetById but a different return type, so
        /// this hides it and both need implementing.
        /// </summary>
        Task<SubEmpresaDTOView> GetById(Guid id);
        IEnumerable<SubEmpresaDTOView> GetAllEmpresaClientes(TokenInfo TokenInfo);
        /// <summary>
        /// An overload of the inherited GetAll, distinguished by its TokenInfo parameter.
        /// </summary>
        IEnumerable<SubEmpresaDTOView> GetAll(TokenInfo TokenInfo);
    }
}

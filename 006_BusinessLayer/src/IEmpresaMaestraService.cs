/*
 * Extends the generic EmpresaMaestra contract with DTO-based create and edit, which also take the
 * caller's TokenInfo, plus reads that return views.
 */
using BusinessLayer.Generico;
using Domain;
using Domain.DTOs.EmpresaMaestra;

namespace BusinessLayer
{
    public interface IEmpresaMaestraService : IGenericService<EmpresaMaestra>
    {
        Task Add(EmpresaMaestraDTOCreate empresaMaestraDTOCreate, TokenInfo TokenInfo);
        Task Update(Guid id, EmpresaMaestraDTOEdit empresaMaestraDTOEdit, TokenInfo TokenInfo);
        Task<EmpresaMaestraDTOView> GetBy(Guid id);
        /// <summary>
        /// Same name and parameters as the inherited Task-returning GetAll, so this hides it and an
        /// implementation must provide both, one explicitly.
        /// </summary>
        IEnumerable<EmpresaMaestraDTOView> GetAll();
    }
}

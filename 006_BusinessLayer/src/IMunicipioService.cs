/*
 * Adds DTO-based create and edit for Municipio and view listings, one restricted by the idDepar
 * Guid.
 */
using BusinessLayer.Generico;
using Domain.DTOs.Municipio;
using Domain;

namespace BusinessLayer
{
    public interface IMunicipioService : IGenericService<Municipio>
    {

        Task Add(MunicipioDTOCreate municipioDTOCreate);
        Task Update(Guid id, MunicipioDTOEdit municipioDTOEdit);
        /// <summary>
        /// Hides the inherited GetAll, which has the same empty parameter list.
        /// </summary>
        IEnumerable<MunicipioDTOView> GetAll();
        IEnumerable<MunicipioDTOView> GetAllDepar(Guid idDepar);

    }
}

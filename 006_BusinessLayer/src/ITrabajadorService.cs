/*
 * Adds token-aware creation and editing of Trabajador, view lookups and listings scoped by the
 * caller's token, by sub-company or by client company.
 */
using BusinessLayer.Generico;
using Domain.DTOs.Trabajador;
using Domain;
using System.Threading.Tasks;
using System;

namespace BusinessLayer
{
    public interface ITrabajadorService : IGenericService<Trabajador>
    {
        Task<(bool success, String message)> Add(TrabajadorDTOCreate trabajadorDTOCreate, TokenInfo TokenInfo);
        Task Update(Guid id, TrabajadorDTOEdit trabajadorDTOEdit, TokenInfo TokenInfo);
        /// <summary>
        /// Hides the inherited GetById, which takes the same Guid but returns the entity.
        /// </summary>
        Task<TrabajadorDTOView?> GetById(Guid id);
        Task<TrabajadorDTOViewBy?> GetByIdPerfil(Guid id);
        /// <summary>
        /// Looks a worker up by document type and number, returning a flag and message plus a
        /// nullable credit view.
        /// </summary>
        Task<(bool success, String message, TrabajadorDTOViewCredito? trabajadorDTOViewCredito)> GetByConsultar(Guid idTdocumento, String numDocumento);
        IEnumerable<TrabajadorDTOView> GetAll(TokenInfo tokenInfo);
        IEnumerable<TrabajadorDTOView> GetAllSubEmpresa(TokenInfo tokenInfo, Guid IdSubempresa);
        IEnumerable<TrabajadorDTOView> GetAllEmpresaCliente(TokenInfo tokenInfo);
    }
}

/*
 * Covers users: password reset, profile and company edits, listings, registration and login.
 */
using BusinessLayer.Generico;
using Domain.DTOs.Usuario;
using Domain;
using System.Threading.Tasks;
using System;

namespace BusinessLayer
{
    public interface IUsuarioService : IGenericService<Usuario>
    {
        /// <summary>
        /// Takes the reset token along with the new password for the given user.
        /// </summary>
        Task<(bool success, String message)> ChangePassword(Guid userId, string token, string contrasena);
        /// <summary>
        /// The nullable Usuario returned here is the type InsertTokenReset accepts.
        /// </summary>
        Task<Usuario?> ValidaCorreo(string email);
        Task<(bool success, String message)> InsertTokenReset(Usuario usuario, string token);
        Task<(bool success, String message)> UpdateEmpresas(Guid id, UsuarioEmpresaDTOEdit userDTOEdit, TokenInfo tokenInfo);
        Task<(bool success, String message)> UpdateComunes(UsuarioComunesDTOEdit userDTOEdit, TokenInfo tokenInfo);
        /// <summary>
        /// Takes no id; the user comes from the caller's token.
        /// </summary>
        Task<UsuarioComunesDTOViewBy?> GetByIdComunes(TokenInfo tokenInfo);
        Task<UsuarioEmpresaDTOViewBy?> GetByIdEmpresas(Guid id);
        IEnumerable<UsuarioDTOView> GetAllTable(Guid IdTipoUsuario, TokenInfo tokenInfo);
        Task<(bool success, string message)> RegistroEmpresa(ResgistroEmpresaDTOCreate registro, TokenInfo tokenInfo);
        /// <summary>
        /// The only registration call without a TokenInfo, unlike RegistroEmpresa.
        /// </summary>
        Task<(bool success, string message)> RegistroTrabajador(RegistroTrabajadorDTOCreate registro);
        /// <summary>
        /// Returns null rather than a view when login does not yield a user.
        /// </summary>
        Task<UsuarioLoginDTOView?> login(UsuarioLoginDTO usuarioLoginDTO);
    }
}

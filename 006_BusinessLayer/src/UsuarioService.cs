/*
 * Implements user-account operations on top of the generic Usuario service: login, worker and
 * company registration, user listing, password reset, and profile edits. Emails are trimmed and
 * lowercased before reaching IUsuarioRepository, so lookups match however the address was typed. A
 * successful worker registration or reset-token save triggers a templated email through
 * ICorreoPlantillaRepository. Edits load the entity, hash any new password with SHA-256, map DTO
 * fields onto that loaded instance, stamp the editor id from the token, and then save.
 */
using Domain;
using Domain.DTOs.Email;
using Domain.DTOs.Usuario;
using DataLayer;
using BusinessLayer.Generico;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Domain.Utils;

namespace BusinessLayer;

public class UsuarioService : GenericService<Usuario>, IUsuarioService
{
    readonly ICorreoPlantillaRepository _correoPlantillaRepository;
    readonly ITrabajadorRepository _trabajadorRepository;
    readonly IUsuarioRepository _usuarioRepository;
    readonly AutoMapper.IMapper _mapper;
    readonly IHttpContextAccessor _httpContextAccessor;
    readonly IConfiguration _configuration;

    /// <summary>
    /// The same usuarioRepository is passed to the generic base and kept in _usuarioRepository, so
    /// base CRUD and the user-specific queries share one repository.
    /// </summary>
    public UsuarioService(IHttpContextAccessor httpContextAccessor, ICorreoPlantillaRepository correoPlantillaRepository,IUsuarioRepository usuarioRepository,
    ITrabajadorRepository trabajadorRepository,AutoMapper.IMapper mapper, IConfiguration configuration) : base(usuarioRepository)
    {
        _httpContextAccessor = httpContextAccessor;
        _correoPlantillaRepository = correoPlantillaRepository;
        _trabajadorRepository = trabajadorRepository;
        _usuarioRepository = usuarioRepository;
        _mapper = mapper;
        _configuration = configuration;
    }

    //validar si existe un usuario con correo, contraseña (encriptada) y tipousuario para hacer login
    public async Task<UsuarioLoginDTOView> login(UsuarioLoginDTO usuarioLoginDTO)
    {
        // The trimmed password is hashed first, so the repository compares SHA-256 hashes rather
        // than plain text, together with the normalized email and the user type.
        return await _usuarioRepository.login(usuarioLoginDTO.Correo.Trim().ToLower(), Encrypt.GetSHA256(usuarioLoginDTO.Contrasena.Trim()), usuarioLoginDTO.IdTipoUsuario);
    }

    //registro del trabajador
    public async Task<(bool Respuesta, string Mensaje)> RegistroTrabajador(RegistroTrabajadorDTOCreate registro)
    {

        // The duplicate check on the normalized email runs first. On a match the method returns
        // false without registering and without sending any email.
        var routeValues = new Dictionary<string, object> { { "Correo", registro.Correo.Trim().ToLower() } };
        if (await _usuarioRepository.Exists<Usuario>(routeValues))
        {
            return (false, $"ya existe un usuario con el Correo : {registro.Correo} ");
        }

        var (respuesta, mensaje, idTrabajador) = await _usuarioRepository.RegistroTrabajador(registro);
        if (respuesta)
        {
            // The welcome email is sent only when the repository reports success, using the worker
            // id it returned. An empty anonymous object is passed as the template data.
            await _correoPlantillaRepository.EnvioMail(new BodyPlantilla
            {
                IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.INICIO),
                IdTrabajador = idTrabajador!.Value
            }, new
            {
            });
        }


        return (respuesta, mensaje);
    }

    //registro de empresa
    public async Task<(bool Respuesta, string Mensaje)> RegistroEmpresa(ResgistroEmpresaDTOCreate registro, TokenInfo tokenInfo)
    {
        // This is the same duplicate-email check as in worker registration, but no email is sent
        // after a successful company registration.
        var routeValues = new Dictionary<string, object> { { "Correo", registro.Correo.Trim().ToLower() } };
        if (await _usuarioRepository.Exists<Usuario>(routeValues))
        {
            return (false, $"ya existe un registro con el correo {registro.Correo} ");
        }
       
        var (respuesta, mensaje)= await _usuarioRepository.RegistroEmpresa(registro, tokenInfo);

        return (respuesta, mensaje);  

    }

    //obtener todos los usuarios de la tabla usuarios por la vista especifica
    public IEnumerable<UsuarioDTOView> GetAllTable(Guid IdTipoUsuario,TokenInfo tokenInfo)
    {
        // Projects every user, then splits the result by one fixed type id. Passing that id
        // returns only users of that type, and any other id returns all users not of that type.
        // For example, Guid.Empty yields every user whose type differs from the fixed id.
        var users = _usuarioRepository.GetAllProjected<UsuarioDTOView>();
        if (IdTipoUsuario == Guid.Parse("e626ea69-e995-4462-be9a-905326714781"))
        {
           return users.Where(x => x.IdTipoUsuario == Guid.Parse("e626ea69-e995-4462-be9a-905326714781")).ToList();
        }

        return users.Where(x => x.IdTipoUsuario != Guid.Parse("e626ea69-e995-4462-be9a-905326714781")).ToList();
    }

    #region  REST PASSWORD 

    //Verificar el correo
    public async Task<Usuario> ValidaCorreo(string email)
    {
        // Normalizes the address the same way as login and registration so it matches stored
        // emails.
        return await _usuarioRepository.ValidaCorreo(email.Trim().ToLower());
    }

    //change password
    public async Task<(bool Respuesta, string Mensaje)> ChangePassword(Guid userId, string token,string contrasena)
    {
        // Token checking and password storage happen in the repository, and its result is passed
        // straight through.
        var (respuesta, mensaje) = await _usuarioRepository.ChangePassword(userId, token, contrasena);
        return (respuesta, mensaje);
    }

    //registrar el token de restablecimiento y enviar el correo con el enlace
    public async Task<(bool Respuesta, string Mensaje)> InsertTokenReset(Usuario usuario, string token)
    {
        // Only the AES-encrypted form of the token is stored, linked to the user's id.
        var tokenRest = new TokenRest
        {
            Token = AesEncryption.Encrypt(token),
            IdUsuario = usuario.Id
        };

        // The reset link becomes {UrlFrontend}/reset-password/?token= followed by the encrypted
        // token.
        var baseUrl = _configuration["UrlFrontend"];

        var (respuesta, mensaje) = await _usuarioRepository.InsertTokenReset(tokenRest);
        // The email goes out only if the token was saved, and null is passed as the template data.
        if (respuesta)
        {
            await _correoPlantillaRepository.EnvioMail(new BodyPlantilla
            {
                Correo = usuario.Correo.Trim().ToLower(),
                IdTipoCorreo = EnumTipoCorreoMapping.GetId(EnumTipoCorreo.RESTABLECER_CONTRASENA),
                Url = $"{baseUrl}/reset-password/?token={AesEncryption.Encrypt(token)}"
            }, null);
        }

        return (respuesta, mensaje);
    }

    #endregion

    //Obtener usuario por Id de la vista por default ComunesDTOView
    public async Task<UsuarioComunesDTOViewBy> GetByIdComunes(TokenInfo tokenInfo)
    {
        // The id comes from the token, so this returns the caller's own profile. Guid.Parse throws
        // if IdUs is not a valid GUID.
        return await _usuarioRepository.GetByProjected<UsuarioComunesDTOViewBy>(Guid.Parse(tokenInfo.IdUs));
    }
    //Actualizar usuario por Id de la vista por default ComunesDTOView
    public async Task<(bool Respuesta, string Mensaje)> UpdateComunes(UsuarioComunesDTOEdit userDTOEdit,TokenInfo tokenInfo)
    {
        var user = await _usuarioRepository.GetById(Guid.Parse(tokenInfo.IdUs));

        // A missing user yields false with a message instead of an exception.
        if (user == null) return (false, "Usuario no se Encuentra");

        try
        {
            // A blank or whitespace password leaves the stored hash untouched. Otherwise the new
            // value is hashed before the DTO is mapped onto the entity.
            if (!string.IsNullOrWhiteSpace(userDTOEdit.Contrasena)) { user.Contrasena = Utils.Encrypt.GetSHA256(userDTOEdit.Contrasena); }

            // Mapping into the loaded instance instead of a new one keeps the values of fields the
            // DTO does not map.
            var usuario = _mapper.Map<UsuarioComunesDTOEdit, Usuario>(userDTOEdit, user);
            usuario.IdUsuarioModificacion=Guid.Parse(tokenInfo.IdUs);
            await _usuarioRepository.Update(usuario);

            return (true, "Usuario Actualizado Con Exito");
        }
        catch (Exception ex)
        {
            // Any exception from hashing, mapping or saving becomes a false result carrying the
            // exception text, instead of propagating.
            return (false, $"Error {ex}");
        }
    }
    //Actualizar usuario por Id de la vista por Administrador DTOEdit
    public async Task<(bool Respuesta, string Mensaje)> UpdateEmpresas(Guid id, UsuarioEmpresaDTOEdit userDTOEdit,TokenInfo tokenInfo)
    {
        // Unlike UpdateComunes, the target comes from the id parameter, so any user can be edited;
        // the token only supplies the modifier id.
        var user = await _usuarioRepository.GetById(id);

        if (user == null) return (false, "Usuario no se Encuentra");

        try
        {
            if (!string.IsNullOrWhiteSpace(userDTOEdit.Contrasena)) { user.Contrasena = Utils.Encrypt.GetSHA256(userDTOEdit.Contrasena); }

            var usuario = _mapper.Map<UsuarioEmpresaDTOEdit, Usuario>(userDTOEdit, user);
            usuario.IdUsuarioModificacion = Guid.Parse(tokenInfo.IdUs);
            await _usuarioRepository.Update(usuario);

            return (true, "Usuario Actualizado Con Exito");
        }
        catch (Exception ex)
        {
            return (false, $"Error {ex}");
        }
    }

    //Obtener usuario por Id de la vista por Administrador DTOViewBy
    public Task<UsuarioEmpresaDTOViewBy> GetByIdEmpresas(Guid id)
    {
        // The repository task is returned without awaiting, so any exception surfaces when the
        // caller awaits it.
        return _usuarioRepository.GetByProjected<UsuarioEmpresaDTOViewBy>(id);
    }

}

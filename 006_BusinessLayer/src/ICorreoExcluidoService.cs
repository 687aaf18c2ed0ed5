/*
 * Adds a DTO-based Add for excluded emails that returns a success flag and message.
 */
using Domain;
using BusinessLayer.Generico;
using Domain.DTOs.Email;

namespace BusinessLayer;

public interface ICorreoExcluidoService : IGenericService<CorreoExcluido>
{
    Task<(bool Respuesta, string Mensaje)> Add(CorreoExcluidoDTOCreate correoExcluidonDTOCreate);
}

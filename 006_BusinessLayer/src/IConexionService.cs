/*
 * Adds lookups of a Conexion by user id or by session key, plus Add and Delete overloads that take
 * the entity itself.
 */
using Domain;
using BusinessLayer.Generico;

namespace BusinessLayer;

public interface IConexionService : IGenericService<Conexion>
{
    Task<Conexion> GetByIdUser(Guid idUser);
    Task<Conexion> GetBySession(String sessionKey);
    Task Add(Conexion conexion);
    Task Delete(Conexion conexion);
}

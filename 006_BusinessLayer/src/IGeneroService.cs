/*
 * Adds DTO-based create and edit overloads for Genero that, unlike several sibling services, take
 * no TokenInfo.
 */
using BusinessLayer.Generico;
using Domain.DTOs.Genero;
using Domain;

namespace BusinessLayer
{
    public interface IGeneroService : IGenericService<Genero>
    {
        Task Add(GeneroDTOCreate generoDTOCreate);
        Task Update(Guid id, GeneroDTOEdit generoDTOEdit);
    }
}

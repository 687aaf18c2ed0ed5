/*
 * Declares asynchronous list, lookup-by-Guid, add, update and delete operations over one entity
 * class, which the service interfaces below inherit.
 */
using System;

namespace BusinessLayer.Generico
{
    public interface IGenericService<TEntity> where TEntity : class
    {
        Task<IEnumerable<TEntity>> GetAll();
        /// <summary>
        /// The nullable result lets an implementation return null when no entity has the given Id.
        /// </summary>
        Task<TEntity?> GetById(Guid Id);
        Task Add(TEntity entity);
        Task<TEntity> Update(TEntity entity);
        Task Delete(Guid Id);
    }
}

/*
 * Provides the shared CRUD layer that entity services inherit. Each virtual method checks its
 * argument and then delegates to the injected generic repository, so derived services can override
 * one step or add DTO overloads and still reuse the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DataLayer.Generico;
using BusinessLayer.Utils;

namespace BusinessLayer.Generico
{
    public class GenericService<TEntity> : IGenericService<TEntity> where TEntity : class
    {
        private readonly IGenericRepository<TEntity> _genericRepository;

        public GenericService(IGenericRepository<TEntity> genericRepository)
        {
            // A null repository fails at construction, so no method needs to check the field.
            _genericRepository = genericRepository ?? throw new ArgumentNullException(nameof(genericRepository));
        }

        public virtual async Task Add(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));

            await _genericRepository.Add(entity);           
        }

        public virtual async Task Delete(Guid id)
        {
            // Only the empty Guid is rejected here; a non-empty id that matches no row goes to the
            // repository unchecked.
            if (id == Guid.Empty) throw new InvalidOperationException($"ID enviado {id} no se encuentra");  
            
            await _genericRepository.Delete(id);
        }

    

        public virtual async Task<IEnumerable<TEntity>> GetAll()
        {
            var list =  _genericRepository.GetAll();
            // ToList materializes the repository result before it is returned.
            return list.ToList();
        }

        public virtual async Task<TEntity> GetById(Guid id)
        {
            var entity = await _genericRepository.GetById(id);
            // A missing row becomes an InvalidOperationException, so callers never receive null.
            if (entity == null) throw new InvalidOperationException($"ID enviado {id} no se encuentra");
            return entity;
        }

        

        public virtual async Task<TEntity> Update(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            
            await _genericRepository.Update(entity);

            // The same instance that was passed in is returned after the repository update.
            return entity;
        }
    }
}

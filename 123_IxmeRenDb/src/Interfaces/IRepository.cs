/*
 * Generic contract for deleting, updating, inserting and reading entities of one type keyed by
 * TKey. It is disposable, so implementations can release whatever data context they hold.
 */
using System.Linq.Expressions;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Db.Interfaces;

public interface IRepository<TEntity, in TKey> : IDisposable 
    where TEntity : IEntity<TKey> 
    where TKey : IEquatable<TKey>
{
    Task Delete(TEntity entity);
    
    Task DeleteRange(List<TEntity> entities);
    
    Task<TEntity> Update(TEntity entity);
    
    Task UpdateRange(List<TEntity> entities);
    
    Task<TEntity> Insert(TEntity entity);
    
    Task<TEntity> GetByIdAsync(TKey id);

    public IQueryable<TEntity> GetAll();
    
    Task<IEnumerable<TEntity>> GetAllAsync();
}

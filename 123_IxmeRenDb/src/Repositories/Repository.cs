/*
 * Implements the generic repository on Entity Framework Core over one DbContext and its set for
 * TEntity. Write methods only change tracking state, because nothing here calls SaveChanges. Reads
 * all go through GetAll, which eagerly includes navigations. Disposing the repository also
 * disposes the context it was given.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using IxmeRen.Db.Entities.Abstract;
using IxmeRen.Db.Exceptions;
using IxmeRen.Db.Interfaces;

namespace IxmeRen.Db.Repositories;

public class Repository<TEntity, TKey> : IRepository<TEntity, TKey>
    where TEntity : class, IEntity<TKey>
    where TKey : IEquatable<TKey>
{
    private readonly DbContext _context;
    private readonly DbSet<TEntity> _dbSet;
    private bool _disposed;

    public Repository(DbContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
        _dbSet = context.Set<TEntity>();
    }
    
    public void Dispose()
    {
        DisposeInner(true);
        GC.SuppressFinalize(this);
    }

    public Task Delete(TEntity entity)
    {
        // A detached entity is attached first so the context tracks it before Remove marks it for
        // deletion.
        if (_context.Entry(entity).State == EntityState.Detached)
        {
            _dbSet.Attach(entity);
        }
        _dbSet.Remove(entity);
            
        return Task.CompletedTask;
    }
    
    public Task DeleteRange(List<TEntity> entities)
    {
       // Unlike Delete, every entity is attached without checking its current state.
       _dbSet.AttachRange(entities);
      _dbSet.RemoveRange(entities);
        
      return Task.CompletedTask;
    }

    public Task<TEntity> Update(TEntity entity)
    {
        _dbSet.Attach(entity);
        _dbSet.Update(entity);
        return Task.FromResult(entity);
    }
    
    public Task UpdateRange(List<TEntity> entities)
    {
        _dbSet.AttachRange(entities);
        _dbSet.UpdateRange(entities);
        return Task.CompletedTask;
    }

    public Task<TEntity> Insert(TEntity entity)
    {
        var result = _dbSet.Add(entity);
        return Task.FromResult(result.Entity);
    }

    public async Task<TEntity> GetByIdAsync(TKey id)
    {
        // Loads every row, with navigations included, and then matches the key in memory using
        // TKey's Equals.
        var entities = await GetAll().ToListAsync();
        var entity = entities.FirstOrDefault(x => id.Equals(x.Id)) ?? throw new EntityNotFoundException($"Entity with id {id} not found.");
        return entity;
    }
    
    public IQueryable<TEntity> GetAll()
    {
        var query = _dbSet.AsQueryable();
        var type = query.ElementType;
        // For a type the model doesn't map, this is null and the query runs without includes.
        var navigations = _context.Model.FindEntityType(type)?
            .GetDerivedTypesInclusive()
            .SelectMany(type => type.GetNavigations())
            .Distinct();
        
        if (navigations != null)
            query = navigations.Aggregate(query, (current, property) => current.Include(property.Name));
        return query;
    }
    
    public async Task<IEnumerable<TEntity>> GetAllAsync() => await GetAll().ToListAsync();

    protected virtual void DisposeInner(bool disposing)
    {
        // Only the first call can dispose the context, and only when it comes from Dispose.
        if (!_disposed)
        {
            if (disposing)
                _context.Dispose();
        }
        _disposed = true;
    }
}

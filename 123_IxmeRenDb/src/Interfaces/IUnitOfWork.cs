/*
 * Disposable contract exposing one asynchronous save of pending changes.
 */
namespace IxmeRen.Db.Interfaces;

public interface IUnitOfWork : IDisposable
{
    public Task SaveAsync();
}

/*
 * Declares a window that is shown asynchronously and produces a value of type T when its task
 * completes.
 */
using System.Threading.Tasks;

namespace IxmeRen.MessageBoxManager.Base;

public interface IMsBoxWindow<T>
{
    public Task<T> ShowWithResult();
}

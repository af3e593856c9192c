/*
 * Extends ICommand with ExecuteAsync, a form of execution that returns a task callers can await.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace IxmeRen.Helper
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);
    }
}

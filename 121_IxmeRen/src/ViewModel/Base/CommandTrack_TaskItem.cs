/*
 * Wraps a named asynchronous command that acts on one track: the constructor stores the delegate,
 * and Command_DoWork invokes it with the given track and returns its task.
 */
using System;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Model;

namespace IxmeRen.ViewModel.Base
{
    /// <summary>
    /// Class CommandTrack_TaskItem.
    /// </summary>
    /// <seealso cref="TaskItem" />
    public sealed class CommandTrack_TaskItem : TaskItem
    {
        public CommandTrack_TaskItem(string name, Func<object, Task> command)
            : base(name)
        {
            // A Func<object, Task> fits the Func<IxmeRenSimpleTrack, Task> property because Func
            // is contravariant in its argument.
            CommandMetod = command;
            CommandTaskType = CommandTaskType.Default;
        }

        public CommandTrack_TaskItem(string name, Func<object, Task> command, CommandTaskType commandTaskType,
            string logo) : base(name)
        {
            CommandMetod = command;
            CommandTaskType = commandTaskType;
            // Style takes the logo string, whereas the first constructor leaves it unset and uses
            // the default command type.
            Style = logo;
        }

        /// <summary>
        /// Gets the search metod.
        /// </summary>
        /// <value>The search metod.</value>
        public Func<IxmeRenSimpleTrack, Task> CommandMetod { get; }

        public Task Command_DoWork(IxmeRenSimpleTrack pl)
        {
            return CommandMetod(pl);
        }
    }
}

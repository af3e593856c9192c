using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;

namespace IxmeRen.ViewModel.Base
{
    /// <summary>
    /// Class LogOut_TaskItem.
    /// </summary>
    /// <seealso cref="TaskItem" />
    public sealed class LogOut_TaskItem : TaskItem
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="LogOut_TaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        public LogOut_TaskItem(string name, Func<bool, Task<bool>> command)
			: base(name)
        {
            // The command is never checked for null, so a null command only fails later when
            // Initial_DoWork runs.
            InitialMetod = command;
        }

        /// <summary>
        /// Gets the initial metod.
        /// </summary>
        /// <value>The initial metod.</value>
        public Func<bool, Task<bool>> InitialMetod { get; }

        /// <summary>
        /// Initials the do work.
        /// </summary>
        /// <param name="update">if set to <c>true</c> [update].</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public Task<bool> Initial_DoWork(bool update = false)
        {
            // Unlike Initial_TaskItem, the delegate's own bool result is returned, and a null
            // InitialMetod throws NullReferenceException.
            return InitialMetod.Invoke(update);
        }
	}
}

using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;

namespace IxmeRen.ViewModel.Base
{
    /// <summary>
    /// Class Initial_TaskItem.
    /// </summary>
    /// <seealso cref="TaskItem" />
    public sealed class Initial_TaskItem : TaskItem
    {
        private string _name;

        /// <summary>
        /// Initializes a new instance of the <see cref="Initial_TaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        public Initial_TaskItem(string name, Func<bool, Task<bool>> command)
            : base(name)
        {
            InitialMetod = command;
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Initial_TaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        public Initial_TaskItem(string name, Func<bool, Task> command)
            : base(name)
        {
            InitialMetodTask = command;
            Name = name;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Initial_TaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        public Initial_TaskItem(string name, Action<bool> command)
            : base(name)
        {
            InitialMetodVoid = command;
            Name = name;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Initial_TaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="command">The command.</param>
        public Initial_TaskItem(string name, Action command)
            : base(name)
        {
            InitialMetodEmpty = command;
            Name = name;
        }

        /// <summary>
        /// The parameterless instance has no delegate and no Name, so Initial_DoWork just returns
        /// true.
        /// </summary>
        public Initial_TaskItem()
        {
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets the initial metod.
        /// </summary>
        /// <value>The initial metod.</value>
        public Func<bool, Task<bool>> InitialMetod { get; }
        public Func<bool, Task> InitialMetodTask { get; }
        public Action<bool> InitialMetodVoid { get; }
        public Action InitialMetodEmpty { get; }

        /// <summary>
        /// Initials the do work.
        /// </summary>
        /// <param name="update">if set to <c>true</c> [update].</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public async Task<bool> Initial_DoWork(bool update = false)
        {
            // Only one delegate is set per constructor; the order here decides which one runs, and
            // the bool argument is ignored by the empty Action form.
            if (InitialMetod != null)
            {
                // The bool produced by InitialMetod is discarded; this method always returns true
                // unless a delegate throws.
                await InitialMetod.Invoke(update).ConfigureAwait(false);
            }
            else if (InitialMetodTask != null)
            {
                await InitialMetodTask.Invoke(update).ConfigureAwait(false);
            }else if (InitialMetodEmpty != null)
            {
                InitialMetodEmpty.Invoke();
            }
            else
            {
                // The null-conditional call makes an item with no delegate a no-op.
                InitialMetodVoid?.Invoke(update);
            }

            return true;
        }
    }
}

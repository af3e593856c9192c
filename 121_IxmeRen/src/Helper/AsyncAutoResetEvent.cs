namespace IxmeRen.Helper
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents an auto reset event that allows asynchronously waiting for signals.
    /// </summary>
    public class AsyncAutoResetEvent
    {
        /// <summary>
        /// Shared already finished task returned when a signal is pending, so no new task is
        /// allocated.
        /// </summary>
        private static readonly Task s_completed = Task.FromResult(true);
        private readonly Queue<TaskCompletionSource<bool>> m_waits = new Queue<TaskCompletionSource<bool>>();
        private bool m_signaled;

        /// <summary>
        /// Asynchronously waits for this event to be set.
        /// </summary>
        public Task WaitAsync()
        {
            lock (this.m_waits)
            {
                // A pending signal is used up by exactly one waiter, which is what makes the reset
                // automatic.
                if (this.m_signaled)
                {
                    this.m_signaled = false;
                    return s_completed;
                }
                var tcs = new TaskCompletionSource<bool>();
                this.m_waits.Enqueue(tcs);
                return tcs.Task;
            }
        }

        /// <summary>
        /// Sets this event.
        /// </summary>
        public void Set()
        {
            TaskCompletionSource<bool> toRelease = null;

            lock (this.m_waits)
            {
                // Each Set releases at most one waiter, oldest first; with no waiter, repeated
                // Sets still leave only one pending signal.
                if (this.m_waits.Count > 0)
                {
                    toRelease = this.m_waits.Dequeue();
                }
                else if (!this.m_signaled)
                {
                    this.m_signaled = true;
                }
            }

            // Completing outside the lock keeps continuations that run inline from executing while
            // the lock is held.
            toRelease?.SetResult(true);
        }
    }
}

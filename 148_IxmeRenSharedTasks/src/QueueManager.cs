/*
 * Caps how many asynchronous operations run at once. Each Enqueue waits for a slot on a
 * SemaphoreSlim sized at construction, runs the delegate, and gives the slot back in a finally
 * block even if the delegate throws. The list helpers start one Enqueue per item right away, so
 * every item is queued but only n execute together. The callback helpers only wrap a delegate: the
 * throttling happens each time the returned function is invoked. Once disposed, operations still
 * finishing skip Release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.Shared.Tasks
{
    public sealed class QueueManager : IDisposable
    {
        private readonly SemaphoreSlim _semaphore;
        private bool _isSemaphoreDisposed = false;

        public QueueManager(int n)
        {
            _semaphore = new SemaphoreSlim(n);
        }

        public List<Task<TOut>> EnqueueList<TIn, TOut>(IEnumerable<TIn> items, Func<TIn, Task<TOut>> call)
        {
            // ToList is what starts every Enqueue; a lazy Select would start calls only as the
            // result is enumerated.
            return items.Select(x => Enqueue(() => call(x))).ToList();
        }

        public List<Task> EnqueueList<TIn>(IEnumerable<TIn> items, Func<TIn, Task> call)
        {
            return items.Select(x => Enqueue(() => call(x))).ToList();
        }

        public async Task<T> Enqueue<T>(Func<Task<T>> task)
        {
            await _semaphore.WaitAsync().ConfigureAwait(false);
            try { 
                return await task().ConfigureAwait(false);
            }
            finally {
                if (!_isSemaphoreDisposed)
                {
                    _semaphore.Release();
                }
            }
        }

        public async Task Enqueue(Func<Task> task)
        {
            await _semaphore.WaitAsync().ConfigureAwait(false);
            try { 
                await task().ConfigureAwait(false);
            }
            finally {
                if (!_isSemaphoreDisposed) {
                    _semaphore.Release();
                }
            }
        }

        public Func<Task<T>> EnqueueCallback<T>(Func<Task<T>> task)
            => () => Enqueue(task);

        public Func<Task> EnqueueCallback(Func<Task> task)
            => () => Enqueue(task);

        public void Dispose() 
        {
            if (!_isSemaphoreDisposed)
            {
                _semaphore.Dispose();
                _isSemaphoreDisposed = true;
            }
        }
    }
}

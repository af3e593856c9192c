/*
 * Awaits already started tasks without letting their failures escape. RunTasks waits on all of
 * them and, on any fault, passes every inner exception of each faulted task to the optional
 * callback. The typed forms return the result, default when the task did not complete
 * successfully, or only the successful results. HandleTasksOrThrow reports failures the same way,
 * then rethrows from the first unsuccessful task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Shared.Tasks
{
    public class TasksHandler
    {
        private readonly Action<Exception> _onExceptionCallback;

        public TasksHandler(Action<Exception> onExceptionCallback)
        {
            _onExceptionCallback = onExceptionCallback;
        }

        public Task HandleTask(Task task)
            => RunTasks(task);

        public async Task<T> HandleTask<T>(Task<T> task)
        {
            await RunTasks(task).ConfigureAwait(false);

            // Faulted and canceled tasks both yield default here, but only faulted ones were
            // reported, since RunTasks scans IsFaulted.
            return task.IsCompletedSuccessfully
                ? task.Result
                : default;
        }

        public Task HandleTasks(IEnumerable<Task> tasks)
            => RunTasks(tasks);

        public async Task<IEnumerable<T>> HandleTasks<T>(IEnumerable<Task<T>> tasks)
        {
            var tasksList = tasks.ToList();

            await RunTasks(tasksList).ConfigureAwait(false);

            // The filter is lazy, but the tasks are already finished, so each enumeration gives
            // the same values.
            return tasksList
                .Where(x => x.IsCompletedSuccessfully)
                .Select(x => x.Result);
        }

        public async Task<IEnumerable<T>> HandleTasksOrThrow<T>(IEnumerable<Task<T>> tasks)
        {
            var tasksList = tasks.ToList();

            await RunTasks(tasksList).ConfigureAwait(false);

            var failedTask = tasksList.FirstOrDefault(x => !x.IsCompletedSuccessfully);
            
            if (failedTask != null)
            {
                // re-throw exception
                await failedTask.ConfigureAwait(false);
            }

            return tasksList.Select(x => x.Result);
        }

        private async Task RunTasks(params Task[] tasks)
            => await RunTasks(tasks.AsEnumerable()).ConfigureAwait(false);

        private async Task RunTasks(IEnumerable<Task> tasks)
        {
            // Materializing once keeps the awaited tasks and the scanned tasks the same set, even
            // if the source is lazy.
            var taskList = tasks.ToList();

            try
            {
                await Task.WhenAll(taskList)
                    .ConfigureAwait(false);
            }
            catch
            {
                var exceptions = taskList
                    .Where(x => x.IsFaulted)
                    .SelectMany(x => x.Exception.InnerExceptions);

                foreach (var ex in exceptions)
                {
                    _onExceptionCallback?.Invoke(ex);
                }
            }
        }
    }
}

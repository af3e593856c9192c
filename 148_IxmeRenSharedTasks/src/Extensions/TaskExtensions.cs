/*
 * Adds a check that no task in a sequence has faulted; canceled or unfinished tasks still count as
 * succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Shared.Tasks.Extensions
{
    public static class TaskExtensions
    {
        public static bool IsEachTaskSucceded(this IEnumerable<Task> tasks)
            => !tasks.Any(x => x.IsFaulted);
    }
}

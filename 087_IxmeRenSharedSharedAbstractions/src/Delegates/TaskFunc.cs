/*
 * Holds a shared no-op async delegate that returns an already completed task.
 */
using System;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SharedAbstractions.Delegates
{
    public class TaskFunc
    {
        public static Func<Task> Empty = () => Task.CompletedTask;
    }
}

using System;
using System.Threading.Tasks;

namespace DeepL.Utilities.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// For a task that nobody awaits: calls the handler with the exception once the task fails.
        /// </summary>
        public static void HandleException(this Task task, Action<Exception> handler)
        {
            task.ContinueWith(failed => handler(failed.Exception.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}

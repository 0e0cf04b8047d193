using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace sfvip_player.Helpers
{
    public static class DispatcherHelper
    {
        /// <summary>
        /// Queues the action on the UI thread and returns at once.
        /// </summary>
        public static void InvokeOnUI(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            Application.Current.Dispatcher.InvokeAsync(action, priority);
        }

        /// <summary>
        /// Runs the function on the UI thread and returns the task it gives, so the caller can
        /// await its end.
        /// </summary>
        public static Task InvokeSynchronouslyOnUI(Func<Task> function, DispatcherPriority priority)
        {
            return Application.Current.Dispatcher.Invoke(function, priority);
        }
    }
}

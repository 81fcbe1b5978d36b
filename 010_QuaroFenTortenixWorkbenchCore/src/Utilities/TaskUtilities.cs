using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities;

/// <summary>
/// Common utilities for tasks
/// </summary>
public static class TaskUtilities
{
    /// <summary>
    /// Transforms invokation of an event to await-able task
    /// </summary>
    /// <typeparam name="T">Type of event args</typeparam>
    /// <param name="subscribeAction">Delegate that subscribes method to event</param>
    /// <param name="unsubscribeAction">Delegate that unsubscribes method from an event</param>
    /// <param name="cancellationToken">Cancelation token</param>
    /// <returns>A task</returns>
    public static Task<T> WrapEventToTask<T>(Action<EventHandler<T>> subscribeAction, Action<EventHandler<T>> unsubscribeAction, CancellationToken cancellationToken)
    {
        // A null predicate means the first event raised completes the task.
        return WrapEventToTask(subscribeAction, unsubscribeAction, cancellationToken, null);
    }

    /// <summary>
    /// Transforms invokation of an event to await-able task
    /// </summary>
    /// <typeparam name="T">Type of event args</typeparam>
    /// <param name="subscribeAction">Delegate that subscribes method to event</param>
    /// <param name="unsubscribeAction">Delegate that unsubscribes method from an event</param>
    /// <param name="cancellationToken">Cancelation token</param>
    /// <param name="completitionPredicate">Predicate that will make async operation to run until condition is true or cancelation token triggers</param>
    /// <returns>A task</returns>
    public static async Task<T> WrapEventToTask<T>(Action<EventHandler<T>> subscribeAction, Action<EventHandler<T>> unsubscribeAction, CancellationToken cancellationToken, Func<T, bool> completitionPredicate)
    {
        if (subscribeAction is null)
        {
            throw new ArgumentNullException(nameof(subscribeAction));
        }

        if (unsubscribeAction is null)
        {
            throw new ArgumentNullException(nameof(unsubscribeAction));
        }

        var taskCompletition = new TaskCompletionSource<T>();

        // A cancel callback stores state to avoid closure allocations. TrySet keeps a cancel that
        // races with a result from throwing.
        var cancelationCallback = cancellationToken.Register(static state =>
        {
            var (taskCompletition, cancellationToken) = (ValueTuple<TaskCompletionSource<T>, CancellationToken>)state;
            _ = taskCompletition.TrySetCanceled(cancellationToken);
        }, (taskCompletition, cancellationToken));


        try
        {
            // The handler is subscribed before the await, and the finally block always
            // unsubscribes it and releases the cancellation registration.
            subscribeAction(eventHandler);
            return await taskCompletition.Task.ConfigureAwait(false);
        }
        finally
        {
            cancelationCallback.Dispose();
            unsubscribeAction(eventHandler);
        }

        void eventHandler(object sender, T eventArgs)
        {
            // Events that fail the predicate are ignored. The first event that passes completes
            // the task, and later ones are no-ops.
            if (completitionPredicate is null || completitionPredicate(eventArgs))
            {
                _ = taskCompletition.TrySetResult(eventArgs);
            }
        }
    }
}

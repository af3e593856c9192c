using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Abstractions.Extensions;

public static class ObservableConcurrencyExtensions
{
    /// <summary>
    /// Starts the asynchronous action for each value, with at most maxConcurrency of them running
    /// at once; further values wait until one finishes.
    /// </summary>
    public static IDisposable SubscribeAsyncConcurrent<T>(this IObservable<T> source, Func<Task> onNext,
        int maxConcurrency)
        => source
            .Select(_ => Observable.FromAsync(onNext))
            .Merge(maxConcurrency)
            .Subscribe();
}

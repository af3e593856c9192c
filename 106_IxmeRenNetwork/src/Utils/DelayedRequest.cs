/*
 * Pads an async call so that it takes at least RequestDuration milliseconds, and returns the
 * call's result only after that minimum has passed.
 */
using System.Threading;
using System.Diagnostics;

namespace IxmeRen.Network.Utils;

public class DelayedRequest
{
    public readonly int RequestDuration;
    
    public DelayedRequest(int requestDuration)
    {
        RequestDuration = requestDuration;
    }
    
    public async Task<T> DelayedRequestAsync<T>(CancellationToken token, Func<CancellationToken, Task<T>> func)
    {
        var watch = new Stopwatch();
        watch.Start();
        
        // If func throws, the exception propagates at once with no padding.
        var result = await func(token);
        
        watch.Stop();

        // Example: with RequestDuration 500, a call that takes 120 ms gets a 380 ms wait; a call
        // that takes over 500 ms gets no wait.
        if (watch.ElapsedMilliseconds < RequestDuration)
        {
            // Cancelling the token during this wait throws TaskCanceledException, and the result
            // already obtained is discarded.
            await Task.Delay((int)(RequestDuration - watch.ElapsedMilliseconds), token);
        }
        
        return result;
    }
    
    public Task<T> DelayedRequestAsync<T>(Func<CancellationToken, Task<T>> func)
    {
        return DelayedRequestAsync(CancellationToken.None, func);
    }
}

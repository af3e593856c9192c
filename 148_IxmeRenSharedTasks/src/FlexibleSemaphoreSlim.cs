/*
 * A SemaphoreSlim whose number of free slots can be moved to a target while it is in use.
 * ReleaseTo raises the free count by releasing the difference, and RestrictTo lowers it by taking
 * slots with blocking waits. Both first check the target against the max, then work under one
 * shared lock so two adjustments never interleave.
 */
using System;
using System.Threading;

namespace IxmeRen.Shared.Tasks;

public class FlexibleSemaphoreSlim : SemaphoreSlim
{
    private readonly object _lockObject = new();
    private readonly int _maxCount;

    /// <summary>
    /// With int.MaxValue as the max, any target passes validation.
    /// </summary>
    public FlexibleSemaphoreSlim(int initialCount)
        : this(initialCount, int.MaxValue)
    {
    }

    public FlexibleSemaphoreSlim(int initialCount, int maxCount)
        : base(initialCount, maxCount)
    {
        _maxCount = maxCount;
    }

    public void ReleaseTo(int count)
    {
        ValidateRequiredCount(count);

        lock (_lockObject)
        {
            // Raises the free count to count, so with 5 free and count 15, 10 are released; count
            // is never above the max, so SemaphoreFullException is never thrown.
            if (CurrentCount < count)
            {
                Release(count - CurrentCount);
            }
        }
    }

    public void RestrictTo(int count)
    {
        ValidateRequiredCount(count);

        lock (_lockObject)
        {
            // Each Wait takes one slot, so with 20 free and count 15 it loops five times, holding
            // the lock and blocking synchronously throughout.
            while (CurrentCount > count)
            {
                Wait();
            }
        }
    }

    private void ValidateRequiredCount(int count)
    {
        if (count > _maxCount)
        {
            throw new ArgumentOutOfRangeException(nameof(count), count,
                $"Count must be less than MaxCount {_maxCount}");
        }
    }
}

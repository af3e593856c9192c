/*
 * Checks that FlexibleSemaphoreSlim.ReleaseTo raises the free count from 5 to exactly 15, under
 * the maximum of 20.
 */
using IxmeRen.Shared.Tasks;
using Xunit;

namespace IxmeRen.Tests.Shared;

public class FlexibleSemaphoreSlimTests
{
    [Fact]
    public void ReleaseTo_RaisesTheFreeCountToTheGivenCount()
    {
        var semaphore = new FlexibleSemaphoreSlim(5, 20);

        semaphore.ReleaseTo(15);

        Assert.Equal(15, semaphore.CurrentCount);
    }
}

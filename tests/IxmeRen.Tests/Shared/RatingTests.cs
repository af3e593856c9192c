/*
 * Checks that RatingAdapter converts 70 on a base-hundred scale to base ten, giving 7 and the new
 * measurement in the result's format.
 */
using IxmeRen.Rating;
using IxmeRen.Rating.Enum;
using IxmeRen.Rating.Models;
using Xunit;

namespace IxmeRen.Tests.Shared;

public class RatingTests
{
    [Fact]
    public void AdaptTo_TakesARatingOutOfAHundredToItsTenth()
    {
        var rating = new RatingModel(70, new RatingFormat(RatingMeasurements.BaseHundred, 100, 0));

        var adapted = new RatingAdapter().AdaptTo(rating, RatingMeasurements.BaseTen);

        Assert.Equal((7, RatingMeasurements.BaseTen), (adapted.Rating, adapted.Format.RatingMeasurements));
    }
}

/*
 * Immutable description of a scale: which measurement it is and the inclusive lower and upper
 * bounds that RatingModel clamps values into.
 */
using IxmeRen.Rating.Enum;

namespace IxmeRen.Rating.Models;

public struct RatingFormat
{
    public RatingMeasurements RatingMeasurements { get; }
    public int UpperLimit { get; }
    public int LowerLimit { get; }

    public RatingFormat(RatingMeasurements ratingMeasurements, int upperLimit, int lowerLimit)
    {
        RatingMeasurements = ratingMeasurements;
        UpperLimit = upperLimit;
        LowerLimit = lowerLimit;
    }
}

/*
 * Builds a fresh converter on each call, chosen by scale.
 */
using IxmeRen.Rating.Converters;
using IxmeRen.Rating.Enum;
using IxmeRen.Rating.Interfaces;

namespace IxmeRen.Rating.Factories;

public class RatingConverterFactory
{
    public IRatingConverter GetRatingConverter(RatingMeasurements measurements)
    {
        // None, and any scale without an arm here, falls to the default arm and throws
        // ArgumentException.
        return measurements switch
        {
            RatingMeasurements.BaseHundred => new BaseHundredConverter(),
            RatingMeasurements.BaseTen => new BaseTenConverter(),
            _ => throw new ArgumentException($"Measurement {measurements} is not supported", nameof(measurements)),
        };
    }
}

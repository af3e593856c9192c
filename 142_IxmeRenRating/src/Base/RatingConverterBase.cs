/*
 * Base for the scale converters, holding the 0–100 BaseHundred format that both shown converters
 * use when building their ConvertBack results.
 */
using IxmeRen.Rating.Interfaces;
using IxmeRen.Rating.Models;
using IxmeRen.Rating.Enum;

namespace IxmeRen.Rating.Base;

public abstract class RatingConverterBase : IRatingConverter
{
    protected const int DefaultUpperLimit = 100;
    protected const int DefaultLowerLimit = 0;

    protected readonly RatingFormat DefaultFormat = new(RatingMeasurements.BaseHundred, 
        DefaultUpperLimit, 
        DefaultLowerLimit);

    public abstract RatingModel Convert(int rating);

    public abstract RatingModel ConvertBack(int rating);
}

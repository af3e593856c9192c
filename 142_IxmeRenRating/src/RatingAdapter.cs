using IxmeRen.Rating.Models;
using IxmeRen.Rating.Enum;
using IxmeRen.Rating.Factories;
using IxmeRen.Rating.Interfaces;

namespace IxmeRen.Rating;

public class RatingAdapter
{
    private readonly RatingConverterFactory _factory = new();

    public RatingModel AdaptTo(RatingModel rating, RatingMeasurements ratingMeasurements)
    {
        IRatingConverter converter = _factory.GetRatingConverter(ratingMeasurements);

        // The rating's own scale takes the value up to 0–100, where it is clamped, then it comes
        // down to the target scale. For example, 70 of BaseHundred stays 70 and becomes 7 of BaseTen.
        return converter.Convert(_factory.GetRatingConverter(rating.Format.RatingMeasurements).ConvertBack(rating.Rating).Rating);
    }
}

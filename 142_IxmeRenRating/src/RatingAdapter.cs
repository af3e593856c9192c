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

        // The value goes up to the 0–100 scale and is clamped there, then comes down to the target
        // scale. For example, with BaseTen, 7 becomes 70 and then 7 again.
        return converter.Convert(converter.ConvertBack(rating.Rating).Rating);
    }
}

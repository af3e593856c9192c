/*
 * Identity converter: both directions keep the number and clamp it to the 0–100 default format.
 */
using IxmeRen.Rating.Base;
using IxmeRen.Rating.Models;

namespace IxmeRen.Rating.Converters;
public class BaseHundredConverter : RatingConverterBase
{
    public override RatingModel Convert(int rating) => new(rating, DefaultFormat);
    public override RatingModel ConvertBack(int rating) => new(rating, DefaultFormat);
}

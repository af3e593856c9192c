/*
 * Maps between the 0–10 BaseTen scale and the 0–100 default scale by a factor of ten.
 */
using IxmeRen.Rating.Base;
using IxmeRen.Rating.Models;
using IxmeRen.Rating.Enum;

namespace IxmeRen.Rating.Converters;
public class BaseTenConverter : RatingConverterBase
{
    private const int RatingMultiplier = 10;
    private const int UpperLimit = 10;
    private const int LowerLimit = 0;

    private readonly RatingFormat _format = new(RatingMeasurements.BaseTen, 
        UpperLimit, 
        LowerLimit);

    /// <summary>
    /// Integer division truncates, so 75 becomes 7, while 150 becomes 15 and is clamped to 10.
    /// </summary>
    public override RatingModel Convert(int rating) => new(rating / RatingMultiplier, _format);
    public override RatingModel ConvertBack(int rating) => new(rating * RatingMultiplier, DefaultFormat);
}

/*
 * Holds a rating value that is clamped into its format's inclusive bounds whenever it is set.
 */
namespace IxmeRen.Rating.Models;

public struct RatingModel
{
    private int _rating;

    public RatingFormat Format { get; }

    public int Rating
    {
        get => _rating;
        set
        {
            if(value < Format.LowerLimit)
            {
                _rating = Format.LowerLimit;
            }
            else if(value > Format.UpperLimit)
            {
                _rating = Format.UpperLimit;
            }
            else
            {
                _rating = value;
            }
        }
    }

    public RatingModel(int rating, RatingFormat format)
    {
        Format = format;
        // Format must be assigned first so the setter clamps against it; with bounds 0–10, 15
        // becomes 10 and -3 becomes 0.
        Rating = rating;
    }
}

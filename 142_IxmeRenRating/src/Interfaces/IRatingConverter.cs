/*
 * Convert leaves the 0–100 scale; ConvertBack returns to it.
 */
using IxmeRen.Rating.Models;

namespace IxmeRen.Rating.Interfaces;
public interface IRatingConverter
{
    public RatingModel Convert(int rating);
    public RatingModel ConvertBack(int rating);
}

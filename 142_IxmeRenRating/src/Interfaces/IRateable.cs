/*
 * Contract for objects that carry a readable and writable rating.
 */
using IxmeRen.Rating.Models;

namespace IxmeRen.Rating.Interfaces
{
    public interface IRateable
    {
        RatingModel Rating { get; set; }
    }
}

/*
 * Scale identifiers; None has no converter and the factory rejects it.
 */
namespace IxmeRen.Rating.Enum
{
    public enum RatingMeasurements
    {
        None,
        BaseHundred,
        BaseTen,
    }
}

/*
 * Holds a single token string in static storage shared across the application domain.
 */
namespace IxmeRen.Dailymotion
{
    public static class DailymotionProperties
    {
        public static string Token { get; set; }
    }
}

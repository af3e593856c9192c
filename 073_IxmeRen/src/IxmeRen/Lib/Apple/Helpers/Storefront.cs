namespace IxmeRen.Lib.Apple.Helpers
{
    /// <summary>
    /// The catalogue the requests read, and whether its texts are asked for in English only.
    /// </summary>
    public static class Storefront
    {
        public static string CurrentStorefront { get; set; } = "us";

        public static bool EnglishLanguageOnly { get; set; }

        public static string LanguageTag { get; set; } = "en-US";
    }
}

/*
 * Holds the base detail URI plus two XPath queries for the title: an image inside the heading
 * tagged title-art, and the text nodes of the heading tagged title.
 */
using IxmeRen.Lib.AmazonPrimeVideo.Exceptions;

namespace IxmeRen.Lib.AmazonPrimeVideo.Helpers;

public static class Selectors
{
    public static readonly Uri BaseUrl = new("https://www.primevideo.com/detail/");
    public static class Video
    {
        public const string Title = "//h1[@data-testid=\"title-art\"]/div/img";
        public const string Title2 = "//h1[@data-automation-id=\"title\"]/text()";
    }
}

/*
 * Holds image URLs from JSON and hands them back in usable form: each getter cuts the stored raw
 * value at its first '{', returns null when nothing but whitespace is left, and prefixes https: to
 * protocol-relative values.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class ImageVariations
{
    private const char UriTemplateStart = '{';
    private const string ProtocolRelativePrefix = "//";

    private string _defaultImage;
    private string _squareImage;
    private string _tall_banner;
    private string _vertical;

    /// <summary>
    /// The setter keeps the raw value, so the conversion runs again on every read.
    /// </summary>
    [JsonProperty("default")]
    public string Default
    {
        get => ToAbsoluteImageUrl(_defaultImage);
        set => _defaultImage = value;
    }

    [JsonProperty("square")]
    public string Square
    {
        get => ToAbsoluteImageUrl(_squareImage);
        set => _squareImage = value;
    }

    [JsonProperty("tall_banner")]
    public string TallBanner
    {
        get => ToAbsoluteImageUrl(_tall_banner);
        set => _tall_banner = value;
    }

    [JsonProperty("vertical")]
    public string Vertical
    {
        get => ToAbsoluteImageUrl(_vertical);
        set => _vertical = value;
    }

    private static string ToAbsoluteImageUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return null;
        }

        var index = url.IndexOf(UriTemplateStart);
        var temp1 = index >= 0 ? url.Substring(0, index) : url;

        if (string.IsNullOrWhiteSpace(temp1))
        {
            return null;
        }

        return temp1.StartsWith(ProtocolRelativePrefix) ? $"{Uri.UriSchemeHttps}:{temp1}" : temp1;
    }
}

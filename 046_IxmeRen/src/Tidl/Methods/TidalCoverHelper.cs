/*
 * Builds a fixed 160x160 JPEG image URL from a dash-separated image id.
 */
using System;
using System.Numerics;

using Tidl.Methods.Exceptions;

namespace Tidl.Methods;

public static class TidalCoverHelper
{
    private static readonly Vector2 ImageSize = new(160f);

    private const string ImageUrlBase = "http://resources.wimpmusic.com/images";

    public static string GetImageUrl(string imageId)
    {
        // Both a null and an empty id throw ArgumentNullException.
        if (string.IsNullOrEmpty(imageId))
        {
            throw new ArgumentNullException(nameof(imageId));
        }

        // Each dash becomes a path separator, so the id "ab-cd" gives
        // .../images/ab/cd/160x160.jpg.
        return $"{ImageUrlBase}/{imageId.Replace('-', '/')}/{ImageSize.X}x{ImageSize.Y}.jpg";
    }
}

/*
 * Uses the whole settings response, serialized to JSON, as the exception message instead of
 * separate text.
 */
using IxmeRen.Shared.Json;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.Settings;

namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class NullableYoutubeNameException : Exception
{
    public NullableYoutubeNameException(YouTubeSettingsResponse response) : base(JsonSerializer.Serialize(response))
    {
    }
}

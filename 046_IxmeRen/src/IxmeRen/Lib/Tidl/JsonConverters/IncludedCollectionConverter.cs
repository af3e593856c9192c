/*
 * Reads a JSON array of included resources into a list of typed items, choosing the concrete item
 * class from each element's "type" field; writing hands the list back to the serializer as is.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Tidl.Exceptions;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.JsonConverters;

internal class IncludedCollectionConverter : JsonConverter<List<ItemBase>>
{
    public override void WriteJson(JsonWriter writer, List<ItemBase>? value, JsonSerializer serializer)
    {
        serializer.Serialize(writer, value);
    }

    public override List<ItemBase>? ReadJson(
        JsonReader reader,
        Type objectType,
        List<ItemBase>? existingValue,
        bool hasExistingValue,
        JsonSerializer serializer)
    {
        var jArray = JArray.Load(reader);
        var included = new List<ItemBase>();
        foreach (var jItem in jArray)
        {
            // A missing type field yields null, which falls to the default arm and throws.
            var type = jItem["type"]?.Value<string>();

            // Each element is converted with ToObject without the incoming serializer, so default
            // settings apply; any type outside the six listed throws
            // TidalItemTypeNotSupportedException and fails the whole array.
            ItemBase typedItem = type switch
            {
                "playlists" => jItem.ToObject<PlaylistItem>(),
                "albums" => jItem.ToObject<AlbumItem>(),
                "artists" => jItem.ToObject<ArtistItem>(),
                "tracks" => jItem.ToObject<TrackItem>(),
                "artworks" => jItem.ToObject<ArtworkItem>(),
                "videos" => jItem.ToObject<VideoItem>(),
                _ => throw new TidalItemTypeNotSupportedException(type)
            };

            included.Add(typedItem);
        }

        return included;
    }
}

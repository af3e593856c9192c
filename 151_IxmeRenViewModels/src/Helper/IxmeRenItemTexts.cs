using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Helper;

/// <summary>
/// The names of the music item types as the commands' messages write them.
/// </summary>
public static class IxmeRenItemTexts
{
    /// <summary>
    /// The singular name of the item type: lower case inside a sentence, capitalized to start one.
    /// </summary>
    public static string GetItemName<T>(bool lowerCase) where T : IxmeRenModelBase
    {
        var name = typeof(T) switch
        {
            var type when typeof(IxmeRenPlayList).IsAssignableFrom(type) => "playlist",
            var type when typeof(IxmeRenAlbum).IsAssignableFrom(type) => "album",
            var type when typeof(IxmeRenArtist).IsAssignableFrom(type) => "artist",
            var type when typeof(IxmeRenGenre).IsAssignableFrom(type) => "genre",
            var type when typeof(IxmeRenTrack).IsAssignableFrom(type) => "track",
            _ => "item"
        };

        return lowerCase ? name : char.ToUpperInvariant(name[0]) + name[1..];
    }

    /// <summary>
    /// The name in the form that the count takes: singular for one, plural otherwise.
    /// </summary>
    public static string GetItemsName<T>(int count, bool lowerCase) where T : IxmeRenModelBase =>
        TextModifiers.CorrectTextPlural(GetItemName<T>(lowerCase), count);
}

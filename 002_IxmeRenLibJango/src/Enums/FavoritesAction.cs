/*
 * Chooses whether ManageFavorites adds a song to favourites or removes it.
 */
namespace IxmeRen.Lib.Jango.Enums;

public enum FavoritesAction
{
    Add,
    Remove
}

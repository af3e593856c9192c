/*
 * CSS selectors for artist cards, where Title and ShareLink match the same anchor element.
 */
namespace IxmeRen.Lib.Gaana.Constants.Selectors;

public class ArtistSelectors
{
    public const string Title = "div.arwtork_label > a";

    public const string ShareLink = "div.arwtork_label > a";

    public const string Image = "div.hover-events-parent img";

    public const string AllArtistsHTML = "div[class='card_layout_data']";

}

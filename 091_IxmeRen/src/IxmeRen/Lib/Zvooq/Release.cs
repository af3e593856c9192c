/*
 * Describes a release with its artist ids and names, cover image, search and credit texts, label
 * id, genre ids and track ids, plus integer date, price and availability fields.
 */
namespace IxmeRen.Lib.Zvooq;

public class Release
{
    public int[] ArtistID { get; set; }
    public string ArtistTitle { get; set; }
    public Image Image { get; set; }
    public string SearchTitle { get; set; }
    public int Availability { get; set; }
    public string SearchCredits { get; set; }
    public int[] TrackId { get; set; }
    public string[] ArtistNames { get; set; }
    public string Credits { get; set; }
    public int LabelId { get; set; }
    public string Template { get; set; }
    public bool HasImage { get; set; }
    public int Date { get; set; }
    public int Price { get; set; }
    public string Type { get; set; }
    public int Id { get; set; }
    public int[] GenreId { get; set; }
}

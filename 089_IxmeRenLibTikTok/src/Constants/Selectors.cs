/*
 * CSS selectors that locate track list items and each track's rank, artist and title elements in
 * page markup.
 */
namespace IxmeRen.Lib.TikTok.Constants;

public class Selectors
{
    public const string Track_All = "li[class='jsx-3696330819 song stopped']";
    public const string Track_Id = "div[class='jsx-3696330819 rank']";
    public const string Track_Artist = "p[class='jsx-3696330819 artist']";
    public const string Track_Title = "p[class='jsx-3696330819 title'] > a[class='jsx-3696330819']";
}

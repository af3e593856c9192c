/*
 * One scraped track, with each field kept as raw page text.
 */
namespace IxmeRen.Lib.Topsify.Models.ResponseModels;

public class Song
{
    public string Duration { get; set; }

    public string Title { get; init; }

    public string Artist { get; set; }
}

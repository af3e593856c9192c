/*
 * Downloads a web page and turns its HTML into a Playlist with a title and a list of tracks.
 * GetGeniePlaylistAsync fetches the page, throws on a non-success status, loads the body into an
 * HtmlDocument and passes it to ParsePlaylistInfo. ParsePlaylistInfo reads the title and runs
 * ParseTracks, which yields one Track per table row. All calls share one static HttpClient.
 */
using System.Net.Http;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Genie.Models;

namespace IxmeRen.Lib.Genie;

public static class Client
{
	private const string PlaylistTitleClass = "info__title";
	private const string TrackImageClass = "cover";
	private const string RealTimeChartTitleXPath = "//*[@id=\"body-content\"]/div[3]/div[1]/div/h2/a";
	private const string TracksXPath = "//tr[@class='list']";
	private const string HoverTrackXPath = "//tr[@class='list hover']";
	private const string TitleXPath = "td/a[@class=\"title ellipsis\"]";
	private const string ArtistXPath = "td/a[@class=\"artist ellipsis\"]";
	private const string AlbumXPath = "td/a[@class=\"albumtitle ellipsis\"]";
	/// <summary>
	/// Created once in the static constructor and reused by every request.
	/// </summary>
	private static HttpClient HttpClient { get; }

	static Client()
	{
		HttpClient = new();
	}

	public static async Task<Playlist> GetGeniePlaylistAsync(string url)
	{
		using var response = await HttpClient.GetAsync(url);
		response.EnsureSuccessStatusCode();
		var doc = new HtmlDocument();
		doc.LoadHtml(await response.Content.ReadAsStringAsync());

		return ParsePlaylistInfo(doc);
	}

	private static Playlist ParsePlaylistInfo(HtmlDocument doc)
	{
		// Uses the first element with the title class; if there is none, it falls back to a fixed
		// XPath.
		var rawTitle = doc.DocumentNode.GetSingleDescendantByClass(PlaylistTitleClass)
						 ?.InnerText ??
					   doc.DocumentNode.SelectSingleNode(RealTimeChartTitleXPath)
						  .InnerText;
		return new()
		{
			Title = rawTitle.Format(),
			Tracks = ParseTracks(doc).ToList()
		};
	}

	private static IEnumerable<Track> ParseTracks(HtmlDocument doc)
	{
		var html = doc.DocumentNode.SelectSingleNode(HoverTrackXPath);
		// The exact-class match skips the "list hover" row, so that row is added at the front.
		// With no rows, the empty collection means no tracks are yielded.
		var tracks = doc.DocumentNode.SelectNodes(TracksXPath) ?? new HtmlNodeCollection(doc.DocumentNode);
		if (html is not null)
		{
			tracks.Insert(0, html);
		}

		foreach (var track in tracks)
		{
			var title = track.SelectSingleNode(TitleXPath);
			var album = track.SelectSingleNode(AlbumXPath);
			var artist = track.SelectSingleNode(ArtistXPath);

			var imageUri = track.GetSingleDescendantByClass(TrackImageClass)
				.ChildNodes.FirstOrDefault(x => x.Name == "img")
				?.GetAttributeValue("src", "");

			// Only the title link's last child is used, not its whole text.
			var rawParsedTitle = title.LastChild.InnerText.Format();
			// The album link may be missing, which leaves Album null.
			var parsedAlbum = album?.InnerText.Format();
			var parsedArtist = artist.InnerText.Format();
			yield return new Track
			{
				Album = parsedAlbum,
				Artist = parsedArtist,
				Title = rawParsedTitle,
				Image = $"https:{imageUri}"
			};
		}
	}
}

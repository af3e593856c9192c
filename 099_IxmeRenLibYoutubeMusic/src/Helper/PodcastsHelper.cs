/*
 * Adjusts podcast ids: one method prefixes playlist ids in place on the given list, the other
 * returns an id for browsing.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;

namespace IxmeRen.Lib.YoutubeMusic.Helper;

public static class PodcastsHelper {
  private const string PodcastIdentifier = "MPSP";
  private const string NewPodcastsId = "RDPN";

  public static void SetPodcastsIds(List<YoutubePlaylist> playlists) {
    // Ids already starting with "MPSP", "RDPN" or "SE" are skipped, so a repeated call adds no
    // second prefix.
    foreach (var playlist in
             playlists.Where(playlist =>
               !playlist.PlaylistId.StartsWith(PodcastIdentifier) &&
               !playlist.PlaylistId.StartsWith(NewPodcastsId) &&
               !playlist.PlaylistId.StartsWith("SE"))) {
      playlist.PlaylistId = PodcastIdentifier + playlist.PlaylistId;
    }
  }

  /// <summary>
  /// Only ids starting with "RDPN" or "SE" get "VL" prepended, so "SE1" becomes "VLSE1".
  /// </summary>
  public static string PrepareBrowsePodcastId(string id) {
    return !id.StartsWith(NewPodcastsId) && !id.StartsWith("SE")
      ? id
      : "VL" + id;
  }
}

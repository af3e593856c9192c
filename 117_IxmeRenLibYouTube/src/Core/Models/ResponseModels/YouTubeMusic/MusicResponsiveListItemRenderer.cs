/*
 * Maps one list row of a music shelf: its navigation endpoint, thumbnail and overlay, flex and
 * fixed text columns, menu, and optional badges, playlist data and display policy.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemRenderer
{
	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("navigationEndpoint")]
	public MusicResponsiveListItemRendererNavigationEndpoint NavigationEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("thumbnail")]
	public MusicResponsiveListItemRendererThumbnail Thumbnail { get; set; }

	[Newtonsoft.Json.JsonProperty("overlay")]
	public Overlay Overlay { get; set; }

	[Newtonsoft.Json.JsonProperty("flexColumns")]
	public List<FlexColumn> FlexColumns { get; set; }

	[Newtonsoft.Json.JsonProperty("fixedColumns")]
	public List<FixedColumn> FixedColumns { get; set; }

	[Newtonsoft.Json.JsonProperty("menu")]
	public MusicResponsiveListItemRendererMenu Menu { get; set; }

	/// <summary>
	/// These last three ignore JSON nulls, so they are skipped on read and left out when null on
	/// write; the earlier properties are written even when null.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("badges", NullValueHandling = NullValueHandling.Ignore)]
	public List<Badge> Badges { get; set; }

	/// <summary>
	/// Carries the row's playlist set-video id.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("playlistItemData", NullValueHandling = NullValueHandling.Ignore)]
	public PlaylistItemData PlaylistItemData { get; set; }

	[Newtonsoft.Json.JsonProperty("musicItemRendererDisplayPolicy", NullValueHandling = NullValueHandling.Ignore)]
	public string MusicItemRendererDisplayPolicy { get; set; }
}

/*
 * Defines the plain data shapes that Newtonsoft.Json deserializes YouTube Music response JSON
 * into, with each property bound to a JSON key by its attribute. Temperatures is the widest root
 * shape: it holds the response context, the shared Contents wrapper, a header, actions and
 * continuation data. From there the tree branches through tabs, section lists, shelves, runs,
 * endpoints and thumbnails. No type shares state or needs a call order, and a key missing from the
 * JSON leaves its property at the default: null for objects and lists, 0 for numbers, false for
 * flags. TextModel.Value and SelectChannelModel.ToString are the only members with logic.
 */
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Holds the video id and playlist id a watch action points at; either stays null when its key is
/// absent. The music config sits two levels down, inside WatchEndpointMusicSupportedConfigs.
/// </summary>
public class PurpleWatchEndpoint
{
    [Newtonsoft.Json.JsonProperty("videoId")]
    public string VideoId { get; set; }

    [Newtonsoft.Json.JsonProperty("playlistId")]
    public string PlaylistId { get; set; }

    [Newtonsoft.Json.JsonProperty("watchEndpointMusicSupportedConfigs")]
    public WatchEndpointMusicSupportedConfigs WatchEndpointMusicSupportedConfigs { get; set; }
}

/// <summary>
/// The queue target reuses the AddToPlaylistEndpoint shape, and the insert position is kept as raw
/// text with no parsing here.
/// </summary>
public class QueueAddEndpoint
{
    [Newtonsoft.Json.JsonProperty("queueTarget")]
    public AddToPlaylistEndpoint QueueTarget { get; set; }

    [Newtonsoft.Json.JsonProperty("queueInsertPosition")]
    public string QueueInsertPosition { get; set; }

    [Newtonsoft.Json.JsonProperty("commands")]
    public List<Command> Commands { get; set; }
}

/// <summary>
/// Date parts are longs, so a payload carrying only a year leaves Month and Day at 0, and a 0 there
/// cannot be told apart from a missing part.
/// </summary>
public class ReleaseDate
{
    [Newtonsoft.Json.JsonProperty("year")]
    public long Year { get; set; }

    [Newtonsoft.Json.JsonProperty("month")]
    public long Month { get; set; }

    [Newtonsoft.Json.JsonProperty("day")]
    public long Day { get; set; }
}

/// <summary>
/// Response-wide metadata: visitor data, per-service tracking parameters and actions.
/// MainAppWebResponseContext is named by full path because its type lives in the Shared namespace.
/// </summary>
public class ResponseContext
{
    [Newtonsoft.Json.JsonProperty("visitorData")]
    public string VisitorData { get; set; }

    [Newtonsoft.Json.JsonProperty("serviceTrackingParams")]
    public List<ServiceTrackingParam> ServiceTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("actions")]
    public List<Action> Actions { get; set; }

    [Newtonsoft.Json.JsonProperty("mainAppWebResponseContext")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MainAppWebResponseContext MainAppWebResponseContext { get; set; }
}

/// <summary>
/// One text segment. The navigationEndpoint key is optional, and segments without it leave
/// NavigationEndpoint null.
/// </summary>
public class Run
{
    [Newtonsoft.Json.JsonProperty("text")]
    public string Text { get; set; }

    [Newtonsoft.Json.JsonProperty("navigationEndpoint")]
    public NavigationEndpoint NavigationEndpoint { get; set; }
}

public class RunNavigationEndpoint
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("browseEndpoint")]
    public BrowseEndpoint BrowseEndpoint { get; set; }
}

/// <summary>
/// Root shape for a search response that reads only the shared Contents wrapper; by default
/// Newtonsoft skips every other top-level key.
/// </summary>
public class SearchItemRootObject
{
    [Newtonsoft.Json.JsonProperty("contents")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.Contents Contents { get; set; }
}

public class SecondaryContents
{
    [Newtonsoft.Json.JsonProperty("sectionListRenderer")]
    public SectionListRenderer SectionListRenderer { get; set; }
}

public class Section
{
    [Newtonsoft.Json.JsonProperty("accountSectionListRenderer")]
    public AccountSectionListRenderer AccountSectionListRenderer { get; set; }
}

public class SectionItem
{
    [Newtonsoft.Json.JsonProperty("guideEntryRenderer")]
    public GuideEntryRenderer GuideEntryRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("guideCollapsibleEntryRenderer")]
    public GuideCollapsibleEntryRenderer GuideCollapsibleEntryRenderer { get; set; }
}

/// <summary>
/// A list of content sections plus the continuation entries that carry further pages; Contents and
/// Continuations are filled independently, and either may be null.
/// </summary>
public class SectionListRenderer
{
    [Newtonsoft.Json.JsonProperty("contents")]
    public List<SectionListRendererContent> Contents { get; set; }

    [Newtonsoft.Json.JsonProperty("continuations")]
    public List<SectionListRendererContinuation> Continuations { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }
}

/// <summary>
/// Each entry can hold any of several renderer kinds. Only the keys present in the JSON are filled,
/// so consumers test each property for null.
/// </summary>
public class SectionListRendererContent
{
    [Newtonsoft.Json.JsonProperty("musicPlaylistShelfRenderer")]
    public MusicPlaylistShelfRenderer MusicPlaylistShelfRenderer { get; set; }

    /// <summary>
    /// NullValueHandling.Ignore skips an explicit JSON null when reading and omits a null value
    /// when this object is serialized back to JSON; the unmarked properties in this class write
    /// null instead.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("musicCarouselShelfRenderer", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public MusicCarouselShelfRenderer MusicCarouselShelfRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("itemSectionRenderer", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ItemSectionRenderer ItemSectionRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("musicShelfRenderer")]
    public MusicShelfRenderer MusicShelfRenderer { get; set; }
    
    [Newtonsoft.Json.JsonProperty("gridRenderer")]
    public GridRenderer GridRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("musicEditablePlaylistDetailHeaderRenderer")]
    public MusicEditablePlaylistDetailHeaderRenderer MusicEditablePlaylistDetailHeaderRenderer { get; set; }
}

/// <summary>
/// Keeps the two continuation forms, reload and next, side by side; both share the ContinuationData
/// shape.
/// </summary>
public class SectionListRendererContinuation
{
    [Newtonsoft.Json.JsonProperty("reloadContinuationData")]
    public ContinuationData ReloadContinuationData { get; set; }

    /// <summary>
    /// The attribute binds the JSON key nextContinuationData to this property, so the plural
    /// property name has no effect on which key is read.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("nextContinuationData")]
    public ContinuationData NextContinuationsData { get; set; }
}

public class SelectActiveIdentityEndpoint
{
    [Newtonsoft.Json.JsonProperty("supportedTokens")]
    public List<SupportedToken> SupportedTokens { get; set; }

    [Newtonsoft.Json.JsonProperty("nextNavigationEndpoint")]
    public NextNavigationEndpoint NextNavigationEndpoint { get; set; }
}

public class SelectChannelModel
{
    [Newtonsoft.Json.JsonProperty("code")]
    public string Code { get; set; }

    [Newtonsoft.Json.JsonProperty("data")]
    public Data Data { get; set; }

    /// <summary>
    /// Code "ok" with Data null gives "Code: ok, Data: null". A null Code prints as nothing, giving
    /// "Code: , Data: ...", because string interpolation turns a null string into empty text.
    /// </summary>
    public override string ToString() => $"Code: {Code}, Data: {Data?.ToString() ?? "null"}";
}

public class SelectText
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<Run> Runs { get; set; }
}

/// <summary>
/// Groups the service actions a menu item can trigger. Each endpoint kind has its own property, and
/// any kind not present in the JSON stays null.
/// </summary>
public class ServiceEndpoint
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    /// <summary>
    /// The JSON key channelCreationServiceEndpoint reaches this plural property name only through
    /// the attribute.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("channelCreationServiceEndpoint")]
    public ChannelCreationServiceEndpoint ChannelCreationServiceEndpoints { get; set; }

    [Newtonsoft.Json.JsonProperty("feedbackEndpoint")]
    public FeedbackEndpoint FeedbackEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("likeEndpoint")]
    public FluffyLikeEndpoint LikeEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("queueAddEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public QueueAddEndpoint QueueAddEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("getReportFormEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public GetReportFormEndpoint GetReportFormEndpoint { get; set; }
}

public class ServiceEndpointElement
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("likeEndpoint")]
    public LikeEndpoint LikeEndpoint { get; set; }
}

public class ServiceTrackingParam
{
    [Newtonsoft.Json.JsonProperty("service")]
    public string Service { get; set; }

    [Newtonsoft.Json.JsonProperty("params")]
    public List<Param> Params { get; set; }
}

public class ShareEntityEndpoint
{
    [Newtonsoft.Json.JsonProperty("serializedShareEntity")]
    public string SerializedShareEntity { get; set; }
}

/// <summary>
/// ShelfRenderer and ShelfRendererContent carry no JsonProperty attributes, so Newtonsoft matches
/// keys by property name and falls back to a case-insensitive match. The key content fills Content,
/// and gridRenderer fills GridRenderer.
/// </summary>
public class ShelfRenderer
{
    public ShelfRendererContent Content { get; set; }
}

public class ShelfRendererContent
{
    public GridRenderer GridRenderer { get; set; }
}

public class SignOutEndpoint
{
    [Newtonsoft.Json.JsonProperty("hack")]
    public bool Hack { get; set; }
}

public class SimpleMenuHeaderRenderer
{
    [Newtonsoft.Json.JsonProperty("backButton")]
    public BackButton BackButton { get; set; }

    [Newtonsoft.Json.JsonProperty("title")]
    public Title Title { get; set; }
}

/// <summary>
/// This renderer, TabbedSearchResultsRenderer and WatchNextTabbedResultsRenderer all hold lists of
/// the Shared Tab type, so tab contents are walked the same way whichever renderer wrapped them.
/// </summary>
public class SingleColumnBrowseResultsRenderer
{
    [Newtonsoft.Json.JsonProperty("tabs")]
    public List<IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.Tab> Tabs { get; set; }
}

/// <summary>
/// Two wrappers sit between this renderer and its tabs: TabbedRenderer, then
/// WatchNextTabbedResultsRenderer.
/// </summary>
public class SingleColumnMusicWatchNextResultsRenderer
{
    [Newtonsoft.Json.JsonProperty("tabbedRenderer")]
    public TabbedRenderer TabbedRenderer { get; set; }
}

public class StickyNavigationEndpoint
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("browseEndpoint")]
    public BrowseEndpoint BrowseEndpoint { get; set; }
}

public class Subtitle
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<SubtitleRun> Runs { get; set; }
}

/// <summary>
/// Subtitle segments link through StickyNavigationEndpoint, whereas Run uses NavigationEndpoint, so
/// the two run types are not interchangeable.
/// </summary>
public class SubtitleRun
{
    [Newtonsoft.Json.JsonProperty("text")]
    public string Text { get; set; }

    [Newtonsoft.Json.JsonProperty("navigationEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public StickyNavigationEndpoint NavigationEndpoint { get; set; }
}

/// <summary>
/// Each supported-token entry fills only the token kinds its JSON carries; the others stay null.
/// </summary>
public class SupportedToken
{
    [Newtonsoft.Json.JsonProperty("accountStateToken")]
    public AccountStateToken AccountStateToken { get; set; }

    [Newtonsoft.Json.JsonProperty("offlineCacheKeyToken")]
    public OfflineCacheKeyToken OfflineCacheKeyToken { get; set; }

    [Newtonsoft.Json.JsonProperty("accountSigninToken")]
    public AccountSigninToken AccountSigninToken { get; set; }

    [Newtonsoft.Json.JsonProperty("datasyncIdToken")]
    public DatasyncIdToken DatasyncIdToken { get; set; }

    [Newtonsoft.Json.JsonProperty("pageIdToken")]
    public PageIdToken PageIdToken { get; set; }
}

/// <summary>
/// No attribute here, so the key is matched to WatchNextTabbedResultsRenderer by name,
/// case-insensitively.
/// </summary>
public class TabbedRenderer
{
    public WatchNextTabbedResultsRenderer WatchNextTabbedResultsRenderer { get; set; }
}

public class TabbedSearchResultsRenderer
{
    [Newtonsoft.Json.JsonProperty("tabs")]
    public List<IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.Tab> Tabs { get; set; }
}

/// <summary>
/// A tab's content is read either as a section list or as a rich grid; the rich grid type comes
/// from the YouTube namespace, not the YouTubeMusic one.
/// </summary>
public class TabRendererContent
{
    [Newtonsoft.Json.JsonProperty("sectionListRenderer")]
    public SectionListRenderer SectionListRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("richGridRenderer")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.RichGridRenderer RichGridRenderer { get; set; }
}

public class Target
{
    [Newtonsoft.Json.JsonProperty("videoId")]
    public string VideoId { get; set; }
}

/// <summary>
/// Combines keys that different responses carry: response context, contents, header, actions,
/// continuation contents, playlist edit results and received actions. Any key absent from a given
/// response leaves its property null.
/// </summary>
public class Temperatures
{
    [Newtonsoft.Json.JsonProperty("responseContext")]
    public ResponseContext ResponseContext { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("contents")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.Contents Contents { get; set; }

    [Newtonsoft.Json.JsonProperty("header")]
    public TemperaturesHeader Header { get; set; }

    [Newtonsoft.Json.JsonProperty("actions")]
    public List<Command> Actions { get; set; }

    [Newtonsoft.Json.JsonProperty("continuationContents")]
    public ContinuationContents ContinuationContents { get; set; }

    [Newtonsoft.Json.JsonProperty("playlistEditResults")]
    public List<PlaylistEditResult> PlaylistEditResults { get; set; }

    /// <summary>
    /// This list uses the YouTube namespace model rather than a YouTubeMusic one.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("onResponseReceivedActions")]
    public List<IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.OnResponseReceivedAction> OnResponseReceivedActions { get; set; }
}

/// <summary>
/// Holds the editable and the plain detail header forms as separate optional properties.
/// </summary>
public class TemperaturesHeader
{
    [Newtonsoft.Json.JsonProperty("musicEditablePlaylistDetailHeaderRenderer")]
    public MusicEditablePlaylistDetailHeaderRenderer MusicEditablePlaylistDetailHeaderRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("musicDetailHeaderRenderer")]
    public MusicDetailHeaderRenderer MusicDetailHeaderRenderer { get; set; }
}

/// <summary>
/// Each endpoint kind is optional and is omitted when serialized as null.
/// </summary>
public class TentacledNavigationEndpoint
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("watchPlaylistEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public WatchPlaylistEndpoint WatchPlaylistEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("addToPlaylistEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public AddToPlaylistEndpoint AddToPlaylistEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("shareEntityEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ShareEntityEndpoint ShareEntityEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("confirmDialogEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ConfirmDialogEndpoint ConfirmDialogEndpoint { get; set; }
}

public class Text
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<PurpleRun> Runs { get; set; }
}

/// <summary>
/// Text arrives in one of two forms, a single simpleText string or a list of runs. Both forms are
/// stored, and Value merges them into one string.
/// </summary>
public class TextModel
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<Run> Runs { get; set; }

    [Newtonsoft.Json.JsonProperty("simpleText")]
    public string SimpleText { get; set; }

    /// <summary>
    /// JsonIgnore keeps Value out of both reading and writing. It is computed each time from the
    /// two stored forms and never round-trips.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string Value
    {
        get
        {
	        // An empty SimpleText falls through to Runs. Null run entries and null texts add
	        // nothing, since string.Concat treats null as empty: runs "A", null, "B" give "AB",
	        // and runs whose texts are all null give an empty string, not null. Select is the
	        // reason System.Linq is imported.
	        if (!string.IsNullOrEmpty(SimpleText))
                return SimpleText;

	        // All runs are joined in order, so multi-run text such as "Artist • Album" is kept
	        // whole. Null when both forms are missing or Runs is empty.
	        return Runs == null || Runs.Count == 0 ? null : string.Concat(Runs.Select(r => r?.Text));
        }
    }
}

/// <summary>
/// Thumbnail and ThumbnailElement have identical fields but are separate types. The url string
/// becomes a System.Uri during deserialization, and a missing width or height reads as 0.
/// </summary>
public class Thumbnail
{
    [Newtonsoft.Json.JsonProperty("url")]
    public System.Uri Url { get; set; }

    [Newtonsoft.Json.JsonProperty("width")]
    public long Width { get; set; }

    [Newtonsoft.Json.JsonProperty("height")]
    public long Height { get; set; }
}

public class ThumbnailDetails
{
    [Newtonsoft.Json.JsonProperty("thumbnails")]
    public List<Thumbnail> Thumbnails { get; set; }
}

public class ThumbnailElement
{
    [Newtonsoft.Json.JsonProperty("url")]
    public System.Uri Url { get; set; }

    [Newtonsoft.Json.JsonProperty("width")]
    public long Width { get; set; }

    [Newtonsoft.Json.JsonProperty("height")]
    public long Height { get; set; }
}

/// <summary>
/// The overlay and its time-status renderer have no attributes and bind by case-insensitive name.
/// The overlay text is a TextModel, so its Value property applies.
/// </summary>
public class ThumbnailOverlay
{
    public ThumbnailOverlayTimeStatusRenderer ThumbnailOverlayTimeStatusRenderer { get; set; }
}

public class ThumbnailOverlayTimeStatusRenderer
{
    public TextModel Text { get; set; }
}

/// <summary>
/// Seconds is kept as a string while Nanos is numeric; nothing here combines them into one value.
/// </summary>
public class Timestamp
{
    [Newtonsoft.Json.JsonProperty("seconds")]
    public string Seconds { get; set; }

    [Newtonsoft.Json.JsonProperty("nanos")]
    public long Nanos { get; set; }
}

public class Title
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<Run> Runs { get; set; }
}

/// <summary>
/// Holds both the default and the toggled icon-and-text pairs next to IsToggled. Nothing in this
/// type picks one pair, so the reader chooses by the flag.
/// </summary>
public class ToggleButtonRenderer
{
    [Newtonsoft.Json.JsonProperty("isToggled")]
    public bool IsToggled { get; set; }

    [Newtonsoft.Json.JsonProperty("isDisabled")]
    public bool IsDisabled { get; set; }

    [Newtonsoft.Json.JsonProperty("defaultIcon")]
    public Icon DefaultIcon { get; set; }

    [Newtonsoft.Json.JsonProperty("defaultText")]
    public Description DefaultText { get; set; }

    [Newtonsoft.Json.JsonProperty("toggledIcon")]
    public Icon ToggledIcon { get; set; }

    [Newtonsoft.Json.JsonProperty("toggledText")]
    public Description ToggledText { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }
}

public class ToggledServiceEndpoint
{
    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("feedbackEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public FeedbackEndpoint FeedbackEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("likeEndpoint", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ToggledServiceEndpointLikeEndpoint LikeEndpoint { get; set; }
}

/// <summary>
/// Target reuses the AddToPlaylistEndpoint shape, and Status stays raw text.
/// </summary>
public class ToggledServiceEndpointLikeEndpoint
{
    [Newtonsoft.Json.JsonProperty("status")]
    public string Status { get; set; }

    [Newtonsoft.Json.JsonProperty("target")]
    public AddToPlaylistEndpoint Target { get; set; }
}

/// <summary>
/// The menu-item form of a toggle. Each state has its own ServiceEndpoint, so the toggled action is
/// stored apart from the default one.
/// </summary>
public class ToggleMenuServiceItemRenderer
{
    [Newtonsoft.Json.JsonProperty("defaultText")]
    public Description DefaultText { get; set; }

    [Newtonsoft.Json.JsonProperty("defaultIcon")]
    public Icon DefaultIcon { get; set; }

    [Newtonsoft.Json.JsonProperty("defaultServiceEndpoint")]
    public ServiceEndpoint DefaultServiceEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("toggledText")]
    public Description ToggledText { get; set; }

    [Newtonsoft.Json.JsonProperty("toggledIcon")]
    public Icon ToggledIcon { get; set; }

    [Newtonsoft.Json.JsonProperty("toggledServiceEndpoint")]
    public ServiceEndpoint ToggledServiceEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }
}

/// <summary>
/// Accessibility and TargetId are omitted when serialized as null. AccessibilityData reads a
/// separate accessibilityData key with its own type.
/// </summary>
public class TopLevelButtonButtonRenderer
{
    [Newtonsoft.Json.JsonProperty("text")]
    public Description Text { get; set; }

    [Newtonsoft.Json.JsonProperty("icon")]
    public Icon Icon { get; set; }

    [Newtonsoft.Json.JsonProperty("navigationEndpoint")]
    public ButtonRendererNavigationEndpoint NavigationEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("accessibility", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public AccessibilityAccessibilityData Accessibility { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("accessibilityData")]
    public AccessibilityPauseDataClass AccessibilityData { get; set; }

    [Newtonsoft.Json.JsonProperty("targetId", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string TargetId { get; set; }
}

public class UrlEndpoint
{
    [Newtonsoft.Json.JsonProperty("url")]
    public string Url { get; set; }
}

/// <summary>
/// Colors are stored as the raw strings from the JSON; nothing here parses them into color values.
/// </summary>
public class VerticalGradient
{
    [Newtonsoft.Json.JsonProperty("gradientLayerColors")]
    public List<string> GradientLayerColors { get; set; }
}

public class WatchEndpointMusicConfig
{
    [Newtonsoft.Json.JsonProperty("musicVideoType")]
    public string MusicVideoType { get; set; }
}

public class WatchEndpointMusicSupportedConfigs
{
    [Newtonsoft.Json.JsonProperty("watchEndpointMusicConfig")]
    public WatchEndpointMusicConfig WatchEndpointMusicConfig { get; set; }
}

public class WatchNextTabbedResultsRenderer
{
    [Newtonsoft.Json.JsonProperty("tabs")]
    public List<IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.Tab> Tabs { get; set; }
}

/// <summary>
/// Params is kept as the string the JSON supplies.
/// </summary>
public class WatchPlaylistEndpoint
{
    [Newtonsoft.Json.JsonProperty("playlistId")]
    public string PlaylistId { get; set; }

    [Newtonsoft.Json.JsonProperty("params")]
    public string Params { get; set; }
}

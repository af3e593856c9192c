/*
 * Relative request paths collected as string constants, so every caller builds a request from the
 * same spelling of each path. None carries a host, leading slash or query string, so the code that
 * uses them must supply the base address. Names are kept as written, including those whose
 * spelling differs from their neighbours.
 */
namespace IxmeRen.Lib.YouTube.Core.Constants;

public static class Endpoints
{
    public const string GetEndpoint = "browse";
    public const string CreatePlaylistEndpoint = "playlist/create";
    public const string DeletePlaylistEndPoint = "playlist/delete";
    public const string EditPlaylistItemsEndpoint = "browse/edit_playlist";
    public const string ManagePriveteItemsEndpoint = "music/delete_privately_owned_entity";
    public const string SearchEndpoint = "search";
    public const string LikekEndpoint = "like/like";
    public const string SubscribeArtistEndpoint = "subscription/subscribe";
    public const string AccountMenu = "account/account_menu";
    public const string Settings = "account/get_setting";
    public const string Guide = "guide";
    public const string RemoveLike = "like/removelike";
    public const string Dislike = "like/dislike";
    public const string Feedback = "feedback";
    public const string ChannelCreationForm = "channel/get_channel_creation_form";
    public const string ChannelCreation = "channel/create_channel";
    public const string Next = "next";
    public const string GetAccountSwitcher = "getAccountSwitcherEndpoint";
    
}

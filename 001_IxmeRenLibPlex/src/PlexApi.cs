/*
 * Owns one UserContainer and hands it to each sub-API, so signing in, switching to a managed
 * account or choosing a server changes the state that every API reads. Authorization stores the
 * fetched account, switching replaces it with a managed account's profile, and logging out clears
 * it.
 */
using IxmeRen.Lib.Plex.API;
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.UserModels;
using IxmeRen.Lib.Plex.Request;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.Plex;

public class PlexApi
{
    private readonly UserContainer _userContainer;

    public PlexApi()
    {
        // Created before the sub-APIs because each constructor receives this same instance.
        _userContainer = new UserContainer();
        Playlist = new PlaylistAPI(_userContainer);
        Track = new TrackAPI(_userContainer);
        LocalMusic = new LocalFilesApi(_userContainer);
        LibrarySearch = new LibrarySearchApi(_userContainer);
        MusicProviderSearch = new MusicProviderSearchApi(_userContainer);
        ManagedAccounts = new ManagedAccountsApi(_userContainer);
    }

    public PlaylistAPI Playlist { get; }
    public TrackAPI Track { get; }
    public LocalFilesApi LocalMusic { get; }
    public LibrarySearchApi LibrarySearch { get; }
    public MusicProviderSearchApi MusicProviderSearch { get; }
    public ManagedAccountsApi ManagedAccounts { get; }

    public User? CurrentUser => _userContainer.User;

    public Resources? CurrentServer => _userContainer.SelectedServer;

    /// <summary>
    /// True only when a user is loaded and its auth token is non-empty.
    /// </summary>
    public bool IsAuthorized => !string.IsNullOrEmpty(CurrentUser?.AuthToken);

    public async Task<bool> AuthorizationAsync(string token, string clientIdentifier)
    {
        // Stored in the static EndPoints.Client, so the identifier applies to the whole process,
        // not just this instance.
        EndPoints.Client = clientIdentifier;
        // These values go into GetAsync's parameters argument, so they are sent as query
        // parameters rather than as headers.
        var headerAttributes = new Dictionary<string, string>
        {
            { "X-Plex-Product", "Plex SSO" },
            { "X-Plex-Client-Identifier", clientIdentifier },
            { "X-Plex-Token", token },
        };
        // Make a request to the endpoint for querying the users account
        var userResponse = await Request.Request.GetAsync(EndPoints.GetUser, headerAttributes);

        // Make sure that the response is not empty
        if (!string.IsNullOrEmpty(userResponse))
        {
            // An empty response leaves the previous user in place, so the returned flag then
            // reflects the earlier login.
            _userContainer.User = JsonSerializer.Deserialize<User>(userResponse);
        }

        return IsAuthorized;
    }

    public async Task SwitchManagedAccount(ManagedAccount account)
    {
        // The account is recorded before the profile request, so if that request throws, the
        // selection has changed while the old user remains.
        _userContainer.SelectedManagedAccount = account;

        var accountUser = await ManagedAccounts.GetManagedAccountUserProfile(account);

        // Whatever the call returns replaces the current user, so IsAuthorized then depends on
        // that user's auth token.
        _userContainer.User = accountUser;
    }

    public void SwitchServer(Resources? server)
    {
        _userContainer.SelectedServer = server;
    }

    private bool CheckTidalSubscription(User user)
    {
        var isSubscribed = user.Subscriptions.FirstOrDefault(x =>
            Contains.Check(x.Type, "tidal") && Contains.Check(x.State, "active"));
        if (isSubscribed == null)
            return user.Trials.Any(x => x == "tidal");
        return true;
    }

    public void LogOut()
    {
        // Only the user and the local music state are cleared; the selected server and managed
        // account stay set.
        _userContainer.User = null;
        LocalMusic.LogOut();
    }
}

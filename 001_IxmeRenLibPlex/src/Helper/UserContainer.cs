using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.UserModels;

namespace IxmeRen.Lib.Plex.Helper;

/// <summary>
/// The signed-in state that every sub-API of PlexApi shares.
/// </summary>
public sealed class UserContainer
{
    public User? User { get; set; }

    public ManagedAccount? SelectedManagedAccount { get; set; }

    public Resources? SelectedServer { get; set; }
}

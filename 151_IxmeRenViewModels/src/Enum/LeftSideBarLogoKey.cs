namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// Style class of a service's logo; a value's name is the class that the logo styles select.
/// </summary>
public enum LeftSideBarLogoKey
{
    None,
    Spotify,
    Deezer,
    AmazonMusic,
    SoundCloud,
    Tidal,
    AppleMusic,
    YouTube,
    YouTubeMusic,
    File,
    WebUrl
}

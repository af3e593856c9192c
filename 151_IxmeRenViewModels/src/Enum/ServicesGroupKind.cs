namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// The start page's groups of sections, in the order the page shows them; the localization's
/// "ServicesGroups.{name}" is a group's title.
/// </summary>
public enum ServicesGroupKind
{
    MusicServices,
    MediaServers,
    DjPrograms,
    Files,
    WebUrls,
    Movies,
    Catalogues
}

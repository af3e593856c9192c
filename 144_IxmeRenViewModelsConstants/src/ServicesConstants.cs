/*
 * Texts tied to particular external services, plus the M3URelativePath option text.
 * TidalSubscription is static readonly because Environment.NewLine is not a compile-time constant.
 * PlexImportError uses literal \n breaks instead, so its line endings are the same on every
 * platform.
 */
using System;

namespace IxmeRen.ViewModels.Constants;

public static class ServicesConstants
{
    public const string M3URelativePath = "Relative";
    public static readonly string TidalSubscription = "You don't have paid subscription at Tidal. " + Environment.NewLine +
                                                      "Due to this you can't have playlists and transfer playlists to Plex" + Environment.NewLine +
                                                      "If you have playlists on local server check out \"Local playlists\" tab" + Environment.NewLine +
                                                      Environment.NewLine + "Please contact support@company.example to get Tidal account details";

    public const string PlexFormEmpty = "Please input library id and browse the file";
    public const string PlexLibraryId = "Library id should be a number";
    public const string PlexImportError = "Couldn't import your playlist.\nCheck if your Plex Media Server is running.\nCheck if your target library already contains songs from your playlist.\nCheck if m3u uses default encoding UTF-8";
}

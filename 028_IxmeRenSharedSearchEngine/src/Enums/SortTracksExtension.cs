/*
 * Bit flags that callers combine freely; each option takes its own bit.
 */
using System;

namespace IxmeRen.Shared.SearchEngine.Enums;

[Flags]
public enum SortTracksExtension
{
    None = 0,
    MinimizeAccuracy = 1 << 0,
    IngoreAlbums = 1 << 1,
    IngoreArtist = 1 << 2,
    CheckDuration = 1 << 3,
    ClearWhiteSpaces = 1 << 4,
}

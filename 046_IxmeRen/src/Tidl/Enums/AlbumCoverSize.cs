/*
 * Square album cover resolutions, from 80 to 1280 pixels per side.
 */
namespace Tidl.Enums;

public enum AlbumCoverSize
{
    Size_80x80,
    Size_160x160,
    Size_320x320,
    Size_640x640,
    Size_750x750,
    Size_1080x1080,
    Size_1280x1280,
}

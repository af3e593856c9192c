/*
 * Landscape video image resolutions, the same six sizes as PlaylistImageSize.
 */
namespace Tidl.Enums;

public enum VideoImageSize
{
    Size_160x107,
    Size_320x214,
    Size_480x320,
    Size_640x428,
    Size_750x500,
    Size_1080x720,
}

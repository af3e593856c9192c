/*
 * Artist picture resolutions: five 3:2 landscape sizes followed by four square sizes.
 */
namespace Tidl.Enums;

public enum ArtistPictureSize
{
    Size_160x107,
    Size_320x214,
    Size_640x428,
    Size_750x500,
    Size_1080x720,
    Square_160x160,
    Square_320x320,
    Square_480x480,
    Square_750x750,
}

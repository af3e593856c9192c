/*
 * MP4 video resolutions from 240p to 1080p, with the lowest declared first.
 */
namespace Tidl.Enums;

public enum VideoQuality
{
    MP4_240P,
    MP4_360P,
    MP4_480P,
    MP4_720P,
    MP4_1080P
}

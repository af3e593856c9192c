/*
 * Distinguishes the two data sources, Youtube and YoutubeMusic.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.Enums;

public enum YoutubeDataSource
{
    Youtube,
    YoutubeMusic
}

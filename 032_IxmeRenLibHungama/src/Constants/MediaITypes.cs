/*
 * Holds the itype number that marks track entries in search results.
 */
namespace IxmeRen.Lib.Hungama.Constants
{
    public static class MediaITypes
    {
        public const int SearchTrackIType = 8;
    }
}

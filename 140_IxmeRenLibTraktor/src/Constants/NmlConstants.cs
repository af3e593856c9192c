/*
 * Fixed TYPE attribute values that the helpers and creators write onto playlist nodes and track
 * keys.
 */
namespace IxmeRen.Lib.Traktor.Constants;

public static class NmlConstants
{
    public const string NmlTypeTrack = "TRACK";
    public const string NmlTypeSet = "SET";
    public const string NmlTypePlaylist = "PLAYLIST";
    public const string NmlTypeFolder = "FOLDER";
    public const string NmlTypeList = "LIST";
}

/*
 * Named integer result codes; the create-playlist response falls back to BadRequest (2000) when
 * its sub-response is absent.
 */
namespace IxmeRen.Lib.QQMusic.Constants;

public static class QQMusicResponseCodes
{
    public const int Success = 0;
    public const int TokenExpired = 1000;
    public const int BadRequest = 2000;
}

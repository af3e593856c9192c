/*
 * Contract for root responses that expose an overall result code, which CreatePlaylistResponse
 * implements.
 */
namespace IxmeRen.Lib.QQMusic.DTO.Responses.Interfaces;

public interface IQQResponse
{
    public int Code { get; }
}

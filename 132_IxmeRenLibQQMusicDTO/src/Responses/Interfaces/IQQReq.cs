/*
 * Contract for sub-responses that expose a result code, which CreatePlaylistReq implements.
 */
namespace IxmeRen.Lib.QQMusic.DTO.Responses.Interfaces;

public interface IQQReq
{
    public int Code { get; }
}

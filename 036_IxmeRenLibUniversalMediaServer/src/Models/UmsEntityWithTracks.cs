/*
 * A media entity with its inherited id and name plus the media items listed under it.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Models;

public class UmsEntityWithTracks : UmsMediaEntity
{
    public List<UmsMediaEntity> Medias { get; set; } = null!;
}

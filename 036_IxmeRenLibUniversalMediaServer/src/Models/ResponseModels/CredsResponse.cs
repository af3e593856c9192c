/*
 * Reply to the GET on the player URI, carrying the session uuid.
 */
namespace IxmeRen.Lib.UniversalMediaServer.Models.ResponseModels;

public class CredsResponse
{
    public string Uuid { get; set; } = null!;
}

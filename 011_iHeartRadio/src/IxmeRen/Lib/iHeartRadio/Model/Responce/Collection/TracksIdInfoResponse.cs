/*
 * Pairs an entry Id with the TrackId it refers to, both as strings.
 */
namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class TracksIdInfoResponse
    {
        public string Id { get; set; }
        public string TrackId { get; set; }
    }
}

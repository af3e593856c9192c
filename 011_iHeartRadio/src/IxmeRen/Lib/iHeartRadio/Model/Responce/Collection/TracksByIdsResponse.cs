/*
 * Holds a list of full track records under Tracks.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class TracksByIdsResponse
    {
        public List<FullTrackData> Tracks { get; set; }
    }
}

/*
 * Pairs the currently selected speaker with the speakers that are available to choose from.
 */
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;

namespace IxmeRen.Lib.Sonos.Models
{
    public class SonosNetwork
    {
        public SonosSpeaker SelectedSpeaker { get; set; }

        public IEnumerable<SonosSpeaker> AvailableSpeakers { get; set; }
    }
}

/*
 * Wraps the outcome of a speaker lookup. Success means only that a speaker was supplied, so the
 * parameterless constructor always gives a failed result.
 */
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;

namespace IxmeRen.Lib.Sonos.Models
{
    public class SonosSpeakerDiscoveryResult
    {
        public SonosSpeaker Speaker { get; }

        public bool IsSucceeded => Speaker != null;

        public SonosSpeakerDiscoveryResult()
        {
        }

        public SonosSpeakerDiscoveryResult(SonosSpeaker speaker) : this()
        {
            Speaker = speaker;
        }
    }
}

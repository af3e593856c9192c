/*
 * Contract for an item with a settable URL that can build text for sharing.
 */
namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IShareable
    {
        string Url { get; set; }

        string BuildShareText();
    }
}

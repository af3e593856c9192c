namespace IxmeRen.Lib.SharaSocialNetwork.Instagram
{
    /// <summary>
    /// An image to share as an Instagram story, downloaded from its address.
    /// </summary>
    public class ImageInstagram
    {
        public string Url { get; set; }
    }
}

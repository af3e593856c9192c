/*
 * Downloads an Instagram image's bytes from its Url, blocking until the whole response arrives.
 */
using System.Net;

namespace IxmeRen.Lib.SharaSocialNetwork.Instagram
{
    public class ImageHandler
    {
        public byte[] DownloadImage(ImageInstagram image)
        {
            WebClient wc = new WebClient();
            return wc.DownloadData(image.Url);
        }
    }
}

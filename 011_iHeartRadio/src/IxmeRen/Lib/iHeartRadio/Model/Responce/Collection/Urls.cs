/*
 * Holds a web link and an image link for a collection item.
 */
namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class Urls
    {
        public string Web { get; set; } 
        public string Image { get; set; }
    }
}

/*
 * Paging data of a collection response: a link and a key for getting the next page.
 */
namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class ContinuationLinks
    {
        public string Next { get; set; }
        public string NextPageKey { get; set; }
    }
}

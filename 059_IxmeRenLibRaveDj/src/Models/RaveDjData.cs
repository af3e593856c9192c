/*
 * Root of the page's embedded data store; Content holds the mixes.
 */
namespace IxmeRen.Lib.RaveDj.Models
{
    public class RaveDjData
    {
        public List<RaveDjMix>? Content { get; set; }
    }
}

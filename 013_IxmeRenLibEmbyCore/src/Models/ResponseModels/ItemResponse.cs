/*
 * The envelope for list responses: the items plus paging counts.
 */
using IxmeRen.Lib.Emby.Core.Models;

namespace IxmeRen.Lib.Emby.Core.Models.ResponseModels;

public class ItemResponse<T> where T : Item
{
    public List<T> Items { get; set; }
    public int TotalRecordCount { get; set; }
    public int StartIndex { get; set; }
}

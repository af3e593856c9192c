using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.Filter;

/// <summary>
/// What a column filter applies: the property filtered, the search text and the values checked.
/// </summary>
public class FilterResult
{
    public string FilterProperty { get; set; } = string.Empty;

    public string SearchLineText { get; set; } = string.Empty;

    public IEnumerable<FilterItem> FilterItems { get; set; } = new List<FilterItem>();
}

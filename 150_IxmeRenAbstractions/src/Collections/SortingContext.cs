using System;
using System.Collections;
using System.Linq;
using DynamicData.Binding;
using IxmeRen.Abstractions.Collections.Interfaces;

namespace IxmeRen.Abstractions.Collections;

/// <summary>
/// Sorts a list in place by one property of its items at a time (a path such as "Title" or "AllTracks.Count");
/// removing the sort puts the items back in the order they had before it. The list is the one that the
/// owner shows at the time (for example an open playlist's tracks, else the playlists).
/// </summary>
public class SortingContext : ISortingContext
{
    private readonly Func<IList> _items;
    private object[] _unsorted;
    private string _propertyName;
    private SortDirection _direction;

    public SortingContext(Func<IList> items)
    {
        _items = items;
    }

    public void ApplySortExpression(string propertyName, SortDirection direction)
    {
        var items = _items();
        if (items == null)
        {
            return;
        }

        if (_propertyName == null)
        {
            _unsorted = items.Cast<object>().ToArray();
        }

        _propertyName = propertyName;
        _direction = direction;
        var keys = items.Cast<object>().Select(x => (Item: x, Key: ValueOf(x, propertyName))).ToList();
        var sorted = direction == SortDirection.Ascending
            ? keys.OrderBy(x => x.Key, System.Collections.Generic.Comparer<IComparable>.Default)
            : keys.OrderByDescending(x => x.Key, System.Collections.Generic.Comparer<IComparable>.Default);
        Arrange(items, sorted.Select(x => x.Item).ToList());
    }

    public void RemoveSortExpression(string propertyName)
    {
        if (propertyName != _propertyName)
        {
            return;
        }

        var items = _items();
        if (items != null && _unsorted != null)
        {
            var order = _unsorted.Where(items.Contains).Concat(items.Cast<object>().Where(x => !_unsorted.Contains(x))).ToList();
            Arrange(items, order);
        }

        _propertyName = null;
        _unsorted = null;
    }

    public bool TryGetSortDirection(string propertyName, out SortDirection direction)
    {
        direction = _direction;
        return propertyName != null && propertyName == _propertyName;
    }

    private static void Arrange(IList items, System.Collections.Generic.IList<object> order)
    {
        for (var i = 0; i < order.Count; i++)
        {
            var index = items.IndexOf(order[i]);
            if (index != i)
            {
                items.RemoveAt(index);
                items.Insert(i, order[i]);
            }
        }
    }

    /// <summary>
    /// The value at the property path; strings compare without case.
    /// </summary>
    private static IComparable ValueOf(object item, string propertyPath)
    {
        foreach (var name in propertyPath.Split('.'))
        {
            item = item?.GetType().GetProperty(name)?.GetValue(item);
        }

        return item switch
        {
            string text => text.ToLowerInvariant(),
            IComparable comparable => comparable,
            _ => string.Empty
        };
    }
}

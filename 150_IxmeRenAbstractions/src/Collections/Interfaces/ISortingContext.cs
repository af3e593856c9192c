using DynamicData.Binding;

namespace IxmeRen.Abstractions.Collections.Interfaces;

/// <summary>
/// A collection that can be sorted by its items' properties, named by property name.
/// </summary>
public interface ISortingContext
{
    void ApplySortExpression(string propertyName, SortDirection direction);

    void RemoveSortExpression(string propertyName);

    /// <summary>
    /// False when no sort is applied on the property.
    /// </summary>
    bool TryGetSortDirection(string propertyName, out SortDirection direction);
}

using Avalonia;
using Avalonia.Controls;
using Avalonia.VisualTree;

namespace IxmeRen.Abstractions.Extensions;

public static class VisualTreeSearchExtensions
{
    /// <summary>
    /// The nearest ancestor of type T with this Name, or null.
    /// </summary>
    public static T FindAncestorOfType<T>(this Visual visual, string name) where T : Control
    {
        foreach (var ancestor in visual.GetVisualAncestors())
        {
            if (ancestor is T control && control.Name == name)
                return control;
        }

        return null;
    }
}

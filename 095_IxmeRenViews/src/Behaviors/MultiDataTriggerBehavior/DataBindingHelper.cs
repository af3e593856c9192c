using System.Linq;
using Avalonia;
using Avalonia.Data;
using Avalonia.Xaml.Interactivity;

namespace IxmeRen.Views.Behaviors.MultiDataTriggerBehavior;

/// <summary>
/// Makes the bound properties of a trigger's actions read their sources again, so that the actions run with the
/// current values.
/// </summary>
internal static class DataBindingHelper
{
    public static void RefreshDataBindingsOnActions(ActionCollection actions)
    {
        if (actions == null)
            return;

        foreach (var action in actions.OfType<AvaloniaObject>())
        {
            foreach (var property in AvaloniaPropertyRegistry.Instance.GetRegistered(action))
                BindingOperations.GetBindingExpressionBase(action, property)?.UpdateTarget();
        }
    }
}

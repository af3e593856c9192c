/*
 * Runs the trigger's actions once every listed Condition is satisfied. While attached, it listens
 * to changes of Binding, ComparisonCondition and Value on any Condition instance and ignores
 * senders not in its own Conditions list. After each relevant change it refreshes the actions'
 * bindings and executes the actions only if all conditions now hold. Detaching disposes the
 * listeners.
 */
using System;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Interactivity;
using Avalonia.Xaml.Interactivity;

namespace IxmeRen.Views.Behaviors.MultiDataTriggerBehavior;

//https://stackoverflow.com/questions/7414434/multidatatrigger-equivalent-in-wpf-4-0
public class MultiDataTriggerBehavior : Trigger
{
    public readonly AttachedProperty<AvaloniaList<Condition?>> ConditionsProperty =
        AvaloniaProperty.RegisterAttached<MultiDataTriggerBehavior, AvaloniaObject, AvaloniaList<Condition?>>(
            "Conditions", new AvaloniaList<Condition?>());

    //https://github.com/AvaloniaUI/Avalonia/blob/d676b67d4c66d7587732ea2feef9925eb1b7d034/src/Markup/Avalonia.Xaml.Interactions/Default/ComparisonConditionBehavior.cs#L35
    public MultiDataTriggerBehavior()
    {
    }

    private IDisposable[]? _subscriptions;

    protected override void OnAttached()
    {
        base.OnAttached();
        // These Changed observables are class-wide and fire for every Condition in the
        // application, which is why OnValueChanged filters by membership.
        _subscriptions = new[]
        {
            Condition.BindingProperty.Changed.Subscribe(e => OnValueChanged(e.Sender, e)),
            Condition.ComparisonConditionProperty.Changed.Subscribe(e => OnValueChanged(e.Sender, e)),
            Condition.ValueProperty.Changed.Subscribe(e => OnValueChanged(e.Sender, e))
        };
    }

    protected override void OnDetaching()
    {
        if (_subscriptions is { } subscriptions)
        {
            foreach (var subscription in subscriptions)
                subscription.Dispose();
        }
        // Cleared so that a later attach starts with a fresh set of subscriptions.
        _subscriptions = null;
        base.OnDetaching();
    }

    public AvaloniaList<Condition?>? Conditions
    {
        get => (AvaloniaList<Condition?>)GetValue(ConditionsProperty);
        set => SetValue(ConditionsProperty, value);
    }

    private void OnValueChanged(AvaloniaObject avaloniaObject, AvaloniaPropertyChangedEventArgs args)
    {
        // Contains checks this behavior's own list, so a Condition placed in several triggers'
        // lists notifies each of them.
        if (!(avaloniaObject is Condition changedCondition) || Conditions?.Contains(changedCondition) != true)
            return;

        DataBindingHelper.RefreshDataBindingsOnActions(GetValue(ActionsProperty));
        // Actions fire again on every further change while all conditions stay true, not only on
        // the transition. A change that leaves the changed condition unsatisfied does nothing.
        if (changedCondition.IsSatisfied && Conditions is { } conditions)
        {
            foreach (var condition in conditions)
            {
                if(!condition!.IsSatisfied)
                    return;
            }
            Interaction.ExecuteActions(AssociatedObject, GetValue(ActionsProperty), args);
        }
    }
}

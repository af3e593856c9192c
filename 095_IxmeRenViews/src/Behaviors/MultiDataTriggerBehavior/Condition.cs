/*
 * Evaluates one comparison between a bound value (Binding) and a target (Value) for a trigger that
 * combines several conditions. CheckCondition treats a null on either side as not satisfied.
 * Otherwise it hands both values to Compare, which first turns Value's string form into Binding's
 * runtime type. Compare then either orders the pair through IComparable or falls back to object
 * equality. IsSatisfied reruns the whole evaluation on each read, so it reflects the current
 * property values rather than a cached result.
 */
using System;
using System.Globalization;
using System.Reflection;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Interactivity;
using Avalonia.Xaml.Interactivity;

namespace IxmeRen.Views.Behaviors.MultiDataTriggerBehavior;

public class Condition : AvaloniaObject
{
    /// <summary>
    /// Styled properties let Binding, ComparisonCondition and Value take bindings from XAML, and a
    /// change to any of the three is what MultiDataTriggerBehavior listens for.
    /// </summary>
    public static readonly StyledProperty<object?> BindingProperty = AvaloniaProperty.Register<Condition, object?>(nameof(Binding));

    public static readonly StyledProperty<ComparisonConditionType> ComparisonConditionProperty = AvaloniaProperty.Register<Condition, ComparisonConditionType>(nameof(ComparisonCondition));

    public static readonly StyledProperty<object?> ValueProperty = AvaloniaProperty.Register<Condition, object?>(nameof(Value));
    public object? Binding
    {
        get => GetValue(BindingProperty);
        set => SetValue(BindingProperty, value);
    }

    public ComparisonConditionType ComparisonCondition
    {
        get => GetValue(ComparisonConditionProperty);
        set => SetValue(ComparisonConditionProperty, value);
    }

    internal bool IsSatisfied => CheckCondition();

    public object? Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public bool CheckCondition()
    {
        // Because of this guard, Compare's null branches are never reached through CheckCondition,
        // and a null Binding or Value gives false even for NotEqual.
        if (Binding == null || Value == null)
        {
            return false;
        }
        return Compare(Binding, ComparisonCondition, Value);
    }

    private static bool Compare(object? leftOperand, ComparisonConditionType operatorType, object? rightOperand)
    {
        // Convert rightOperand to leftOperand type, when not null
        if (leftOperand != null && rightOperand != null)
        {
            // Example: Binding is int 5 and Value is the string "3"; the string is converted to
            // int 3, so the later CompareTo sees two ints.
            var rightOperandString = rightOperand.ToString();
            var leftOperandType = leftOperand.GetType();
            // Convert[B -> A]
            //      string > number
            //      string > enum
            //      string > bool
            if (rightOperandString != null)
            {
                // The helper is reached by reflection: the Avalonia.Xaml.Interactions assembly is
                // loaded by name and its static Convert method is invoked. If the assembly, type
                // or method can't be found, this line throws instead of skipping the conversion.
                rightOperand = Assembly
                    .Load("Avalonia.Xaml.Interactions")
                    .GetType("Avalonia.Xaml.Interactions.Core.TypeConverterHelper")!
                    .GetMethod("Convert")!
                    .Invoke(null, new object[] { rightOperandString, leftOperandType });
            }
        }
        // Convert rightOperand to IComparable if necessary for >, <, >= and <= operators
        IComparable? leftOperandIsIComparable = leftOperand as IComparable;
        IComparable? rightOperandIsIComparable = rightOperand as IComparable;
        // When both sides implement IComparable, all six operators, Equal and NotEqual included,
        // go through EvaluateComparable, so equality follows CompareTo rather than Equals.
        if (leftOperandIsIComparable != null && rightOperandIsIComparable != null)
        {
            return EvaluateComparable(leftOperandIsIComparable, operatorType, rightOperandIsIComparable);
        }

        // Reached only when at least one side is null or not IComparable, so the ordering
        // operators cannot be answered and throw.
        switch (operatorType)
        {
            case ComparisonConditionType.Equal:
                return Equals(leftOperand, rightOperand);
            case ComparisonConditionType.NotEqual:
                return !Equals(leftOperand, rightOperand);
            case ComparisonConditionType.LessThan:
            case ComparisonConditionType.LessThanOrEqual:
            case ComparisonConditionType.GreaterThan:
            case ComparisonConditionType.GreaterThanOrEqual:
                // This first message covers the case where neither side is IComparable.
                if (!(leftOperandIsIComparable! != null || rightOperandIsIComparable! != null))
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.CurrentCulture,
                            "Binding property of type {0} and Value property of type {1} cannot be used with operator {2}.",
                            leftOperand?.GetType().Name ?? "null",
                            rightOperand?.GetType().Name ?? "null",
                            operatorType.ToString()));
                }
                if (leftOperandIsIComparable is null)
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.CurrentCulture,
                            "Binding property of type {0} cannot be used with operator {1}.",
                            leftOperand?.GetType().Name ?? "null",
                            operatorType.ToString()));
                }
                else
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.CurrentCulture,
                            "Value property of type {0} cannot be used with operator {1}.",
                            rightOperand?.GetType().Name ?? "null",
                            operatorType.ToString()));
                }                
        }

        // Only reached for an operatorType outside the six named cases.
        return false;
    }

    private static bool EvaluateComparable(IComparable leftOperand, ComparisonConditionType operatorType, IComparable rightOperand)
    {
        // A second conversion, now with CurrentCulture, brings the right operand to the left
        // operand's exact type so CompareTo gets matching types. A FormatException or
        // InvalidCastException is swallowed and leaves this null.
        object? convertedOperand = null;
        try
        {
            convertedOperand = Convert.ChangeType(rightOperand, leftOperand.GetType(), CultureInfo.CurrentCulture);
        }
        catch (FormatException)
        {
        }
        catch (InvalidCastException)
        {
        }
        if (convertedOperand == null)
        {
            // A failed conversion means the operands can't be compared, so only NotEqual reports
            // true and every other operator yields false.
            return operatorType == ComparisonConditionType.NotEqual;
        }
        // The sign of CompareTo drives all six results; for example, left 5 and right 3 give a
        // positive number, so GreaterThan, GreaterThanOrEqual and NotEqual are true and the rest
        // false.
        int num = leftOperand.CompareTo(convertedOperand);
        return operatorType switch
        {
            ComparisonConditionType.Equal => num == 0,
            ComparisonConditionType.NotEqual => num != 0,
            ComparisonConditionType.LessThan => num < 0,
            ComparisonConditionType.LessThanOrEqual => num <= 0,
            ComparisonConditionType.GreaterThan => num > 0,
            ComparisonConditionType.GreaterThanOrEqual => num >= 0,
            _ => false,
        };
    }
}

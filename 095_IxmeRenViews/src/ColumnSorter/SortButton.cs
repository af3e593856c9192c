/*
 * A button that cycles a column's sort through unordered, ascending and descending, recording the
 * state as a style class. Each step is pushed to an ISortingContext for the column named by
 * TargetProperty. When SortingContext is assigned, the classes are reset from the direction that
 * context already holds for the column, so the button and the context start in agreement. Each
 * click then reads the current class to choose the next step.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Collections.Interfaces;
using DynamicData.Binding;

namespace IxmeRen.Views.ColumnSorter;

public class SortButton : Button
{
    private readonly object _lock = new object();

    private const string UnorderedClassName = "unordered";

    private const string DescendingClassName = "descending";

    private const string AscendingClassName = "ascending";

    internal Button? SortButtonRootControl;

    public static readonly StyledProperty<ISortingContext?> SortingContextProperty =
        AvaloniaProperty.Register<SortButton, ISortingContext?>(nameof(SortingContext));

    public static readonly StyledProperty<string?> TargetPropertyProperty =
        AvaloniaProperty.Register<SortButton, string?>(nameof(TargetProperty));
    
    /// <summary>
    /// Style selectors match this control as a plain Button.
    /// </summary>
    protected override Type StyleKeyOverride => typeof(Button);

    public ISortingContext? SortingContext
    {
        get => GetValue(SortingContextProperty);
        set => SetValue(SortingContextProperty, value);
    }

    public string? TargetProperty
    {
        get => GetValue(TargetPropertyProperty);
        set => SetValue(TargetPropertyProperty, value);
    }
    public SortButton() 
    {
        InitializeComponent();

        this.GetPropertyChangedObservable(SortingContextProperty)
            .Subscribe(OnSortedContextPropertyChanged);
    }

    protected override void OnClick()
    {
        lock (_lock)
        {
            if (SortingContext != null)
            {
                // The class set by the previous step is the sort state, and only these three
                // classes are consulted.
                if (Classes.Contains(UnorderedClassName))
                {
                    SortingContext.ApplySortExpression(TargetProperty, SortDirection.Ascending);
                    SetOrderClass(AscendingClassName, UnorderedClassName);
                }
                else if (Classes.Contains(AscendingClassName))
                {
                    SortingContext.ApplySortExpression(TargetProperty, SortDirection.Descending);
                    SetOrderClass(DescendingClassName, AscendingClassName);
                }
                else
                {
                    // Covers descending and also a button with none of the three classes; either
                    // way the sort is removed and the button becomes unordered.
                    SortingContext.RemoveSortExpression(TargetProperty);
                    SetOrderClass(UnorderedClassName, DescendingClassName);
                }
            }

            // Click handlers and any command run after the sort has been applied, still inside the
            // lock.
            base.OnClick();
        }
    }

    private void OnSortedContextPropertyChanged(AvaloniaPropertyChangedEventArgs args)
    {
        // TargetProperty is read at this moment, so it needs its value before SortingContext is
        // set for the classes to match the context.
        if (args.NewValue is ISortingContext sorted && sorted.TryGetSortDirection(TargetProperty, out SortDirection order))
        {
            if (order == SortDirection.Ascending)
            {
                SetOrderClass(AscendingClassName, DescendingClassName, UnorderedClassName);
            }
            else
            {
                SetOrderClass(DescendingClassName, AscendingClassName, UnorderedClassName);
            }
        }
        else
        {
            SetOrderClass(UnorderedClassName, AscendingClassName, DescendingClassName);
        }
    }

    /// <summary>
    /// Removing first and adding last leaves the enabled class on even if it also appears in the
    /// disable list.
    /// </summary>
    private void SetOrderClass(string classToEnable, params string[] classesToDisable)
    {
        foreach (string classToDisable in classesToDisable)
        {
            Classes.Set(classToDisable, false);
        }

        Classes.Set(classToEnable, true);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        SortButtonRootControl = this.FindNameScope()?.Find<Button>("SortButtonRootControl");
    }
}

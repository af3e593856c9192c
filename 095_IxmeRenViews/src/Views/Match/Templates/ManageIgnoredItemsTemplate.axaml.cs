/*
 * Declares an Avalonia content control whose markup, loaded by the constructor, binds to six
 * styled properties: header content, a track sequence, a sorting context, a select-all command, an
 * all-selected flag and a selected-item count. Each CLR property only wraps GetValue and SetValue
 * on its registered field, so bindings, styles and code-behind all share one property store, and
 * the control adds no logic of its own.
 */
using System.Collections;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using IxmeRen.Abstractions.Collections.Interfaces;

namespace IxmeRen.Views.Views.Match.Templates;

public partial class ManageIgnoredItemsTemplate : ContentControl
{
    /// <summary>
    /// Typed as object, so the header can be given either a control or a plain value.
    /// </summary>
    public static readonly StyledProperty<object?> HeaderControlProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, object?>(nameof(HeaderControl));

    /// <summary>
    /// Accepts any non-generic IEnumerable, so the item type is not checked here.
    /// </summary>
    public static readonly StyledProperty<IEnumerable?> TracksProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, IEnumerable?>(nameof(Tracks));

    public static readonly StyledProperty<ISortingContext?> SortingContextProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, ISortingContext?>(nameof(SortingContext));

    public static readonly StyledProperty<ICommand?> SelectAllItemsCommandProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, ICommand?>(nameof(SelectAllItemsCommand));

    /// <summary>
    /// Registered with no default value, so it starts false and the count below starts at 0 until
    /// set or bound.
    /// </summary>
    public static readonly StyledProperty<bool> IsEveryItemSelectedProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, bool>(nameof(IsEveryItemSelected));

    public static readonly StyledProperty<int> SelectedItemsCountProperty =
        AvaloniaProperty.Register<ManageIgnoredItemsTemplate, int>(nameof(SelectedItemsCount));

    public ManageIgnoredItemsTemplate()
    {
        // Loads the paired markup that uses the properties above.
        InitializeComponent();
    }

    public object? HeaderControl
    {
        get => GetValue(HeaderControlProperty);
        set => SetValue(HeaderControlProperty, value);
    }

    public IEnumerable? Tracks
    {
        get => GetValue(TracksProperty);
        set => SetValue(TracksProperty, value);
    }

    public ISortingContext? SortingContext
    {
        get => GetValue(SortingContextProperty);
        set => SetValue(SortingContextProperty, value);
    }

    public ICommand? SelectAllItemsCommand
    {
        get => GetValue(SelectAllItemsCommandProperty);
        set => SetValue(SelectAllItemsCommandProperty, value);
    }

    public bool IsEveryItemSelected
    {
        get => GetValue(IsEveryItemSelectedProperty);
        set => SetValue(IsEveryItemSelectedProperty, value);
    }

    public int SelectedItemsCount
    {
        get => GetValue(SelectedItemsCountProperty);
        set => SetValue(SelectedItemsCountProperty, value);
    }
}

/*
 * Maps vertical mouse-wheel movement over the list box to horizontal line scrolling through the
 * list's scroll viewer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using System;
using System.Reactive.Linq;

namespace IxmeRen.Views.Controls;

public partial class HorizontalListControl : UserControl
{
    private readonly ListBox _listBox;

    private ScrollViewer _scroll;

    public HorizontalListControl()
    {
        InitializeComponent();
                
        _listBox = this.Find<ListBox>("HorizontalList")!;

        // OfType drops null values and Take(1) keeps the first viewer only, so _scroll stays null
        // until one appears.
        _listBox.GetObservable(ListBox.ScrollProperty)
            .OfType<ScrollViewer>()
            .Take(1)
            .Subscribe(sv => _scroll = sv);
    }
    private void OnWheelChanged(object? sender, PointerWheelEventArgs eventArgs)
    {
        // Positive Y scrolls right; zero or negative Y scrolls left.
        if (eventArgs.Delta.Y > 0)
            _scroll.LineRight();
        else
            _scroll.LineLeft();
    }
}

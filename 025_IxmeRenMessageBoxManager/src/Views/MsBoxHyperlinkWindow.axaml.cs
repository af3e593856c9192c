using System;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using IxmeRen.MessageBoxManager.ViewModels;
using IxmeRen.Views.Helpers;

namespace IxmeRen.MessageBoxManager.Views;

/// <summary>
/// A message of text and link segments (laid out by HyperlinkHelper) above the view model's buttons; the message
/// scrolls only when the view model has HasVerticalScrollBar.
/// </summary>
[ExcludeFromCodeCoverage]
public class MsBoxHyperlinkWindow : Window
{
    public MsBoxHyperlinkWindow()
    {
        AvaloniaXamlLoader.Load(this);
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        if (DataContext is not MsBoxHyperlinkViewModel viewModel)
            return;

        this.FindControl<ContentControl>("MessageHost")!.Content =
            new HyperlinkHelper().Build(viewModel.HyperlinkContentProvider);
        this.FindControl<ScrollViewer>("MessageScrollViewer")!.VerticalScrollBarVisibility =
            viewModel.HasVerticalScrollBar ? ScrollBarVisibility.Auto : ScrollBarVisibility.Disabled;
    }
}

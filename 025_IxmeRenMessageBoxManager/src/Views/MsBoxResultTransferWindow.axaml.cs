using System;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.MessageBoxManager.ViewModels;
using IxmeRen.Views.Helpers;

namespace IxmeRen.MessageBoxManager.Views;

/// <summary>
/// The message that ends a transfer (text and link segments laid out by HyperlinkHelper) above the view model's buttons.
/// </summary>
[ExcludeFromCodeCoverage]
public class MsBoxResultTransferWindow : Window
{
    public MsBoxResultTransferWindow()
    {
        AvaloniaXamlLoader.Load(this);
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        if (DataContext is MsBoxResultTransferViewModel viewModel)
            this.FindControl<ContentControl>("MessageHost")!.Content =
                new HyperlinkHelper().Build(viewModel.HyperlinkContentProvider);
    }
}

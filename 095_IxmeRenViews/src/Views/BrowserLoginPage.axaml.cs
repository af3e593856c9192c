/*
 * Avalonia user control that loads its XAML on construction and, when removed from the visual
 * tree, asks its external web page login view model to close the page.
 */
namespace IxmeRen.Views.Views;

using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

public class BrowserLoginPage : UserControl
{
    public BrowserLoginPage()
    {
        InitializeComponent();
    }

    protected override void OnDetachedFromVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
    {
        // A null DataContext, or one of another type, makes this null, so no close request is
        // made.
        var viewModel = DataContext as ExternalWebPageLoginViewModel;

        viewModel?.OnClosePageAsync();

        base.OnDetachedFromVisualTree(e);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}

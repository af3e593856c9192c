/*
 * Avalonia page that loads its markup, finds the named header image, and has the main view model
 * initialize its bill board each time the page joins the visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views;

public class BillBoardPage : UserControl
{
    internal AsyncImage headerImage;

    public BillBoardPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Expects DataContext to already hold a MainViewModel when the page is attached.
    /// </summary>
    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        (DataContext as MainViewModel).BillBoardViewModel.InitializeBillBoard();
        base.OnAttachedToVisualTree(e);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        headerImage = this.FindNameScope()?.Find<AsyncImage>("headerImage");
    }
}

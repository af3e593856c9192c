/*
 * Avalonia user control whose constructor loads its XAML markup through InitializeComponent's
 * default true argument.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.SelectPages.Transfer;

public class SelectTransferYouTubeChannelPage : UserControl
{
    public SelectTransferYouTubeChannelPage()
    {
        InitializeComponent();
    }


    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}

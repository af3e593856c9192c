/*
 * Avalonia window whose constructor loads its layout from the paired XAML markup when it is
 * created.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.ModalWindows;

public class ManageIgnoredWindow : Window
{
    public ManageIgnoredWindow()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}

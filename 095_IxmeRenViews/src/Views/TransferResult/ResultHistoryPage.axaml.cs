/*
 * Avalonia user control whose layout comes from its XAML, loaded during construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.TransferResult;

public class ResultHistoryPage : UserControl
{
    public ResultHistoryPage()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}

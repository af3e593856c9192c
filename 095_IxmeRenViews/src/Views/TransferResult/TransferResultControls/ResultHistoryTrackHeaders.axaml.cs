/*
 * Code-behind for a user control that only loads its XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.TransferResult.TransferResultControls;

public class ResultHistoryTrackHeaders : UserControl
{
    public ResultHistoryTrackHeaders()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}

/*
 * Avalonia user control that loads its XAML layout when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Help;

public class ResultHelpPage: UserControl
{
    public ResultHelpPage()
    {
        InitializeComponent();
    }
        
    /// <summary>
    /// Passing false skips loading, leaving the control empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}

/*
 * Code-behind for a user control whose layout comes entirely from XAML loaded in the constructor.
 */
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Interactivity;
using Avalonia.Logging;
using Avalonia.Markup.Xaml;
using IxmeRen.Shared.SharedAbstractions;

namespace IxmeRen.Views.Controls;

public class MoviesInputControl : UserControl
{
    public MoviesInputControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the XAML and leaves the control empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}

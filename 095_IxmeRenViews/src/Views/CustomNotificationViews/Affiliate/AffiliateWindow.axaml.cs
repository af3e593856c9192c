/*
 * Defines an Avalonia window whose content is loaded from its XAML markup when the window is
 * constructed.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using DynamicData;
using IxmeRen.Settings;

namespace IxmeRen.Views.Views.CustomNotificationViews.Affiliate;

public class AffiliateWindow : Window
{
    public AffiliateWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Only loadXaml is read; attachDevTools has no effect, and passing false leaves the window
    /// without its XAML content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}

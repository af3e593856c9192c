/*
 * Loads this window's XAML markup when constructed, then looks up the Window named
 * AmazonSearchNotificationWindowRootControl in its own name scope and keeps it in a field.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System.Diagnostics.CodeAnalysis;

namespace IxmeRen.Views.Views.CustomNotificationViews;

public class AmazonSearchNotificationWindow : Window
{
#nullable disable warnings
    internal Window AmazonSearchNotificationWindowRootControl;
#nullable restore warnings

    public AmazonSearchNotificationWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The lookup runs even when loadXaml is false; without a name scope or a match, the field
    /// stays null.
    /// </summary>
    [MemberNotNull(nameof(AmazonSearchNotificationWindowRootControl))]
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        AmazonSearchNotificationWindowRootControl = this.FindNameScope()?.Find<Window>("AmazonSearchNotificationWindowRootControl");
    }
}

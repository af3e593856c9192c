using Avalonia.Controls;
using Avalonia.Platform;
using IxmeRen.Abstractions.Localization;
using System.Runtime.CompilerServices;

namespace IxmeRen.Views.Views.CustomNotificationViews;

/// <summary>
/// Interaction logic for a DiscountWindow.xaml
/// </summary>
public partial class DiscountWindow : Window
{
    public DiscountWindow()
    {
        // Loads the markup; the caller must assign a DiscountViewModel as DataContext.
        InitializeComponent();
    }
}

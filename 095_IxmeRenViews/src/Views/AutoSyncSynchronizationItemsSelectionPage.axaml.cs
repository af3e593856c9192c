/*
 * Avalonia user control whose constructor loads the layout declared in its markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views;

public partial class AutoSyncSynchronizationItemsSelectionPage : UserControl
{
    public AutoSyncSynchronizationItemsSelectionPage()
    {
        // Builds the controls from the paired markup file.
        InitializeComponent();
    }
}

/*
 * Avalonia user control whose constructor builds its visual tree from the matching XAML.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.ContentPages;

public partial class PlexContentPage : UserControl
{
    public PlexContentPage()
    {
        InitializeComponent();
    }
}

using Avalonia.Controls;

namespace IxmeRen.Views.Views;

/// <summary>
/// Interaction logic for YouTubeTrackDecoratedPage.axaml
/// </summary>
public partial class YouTubeTrackDecoratedPage : UserControl
{
    public YouTubeTrackDecoratedPage()
    {
        // Loads the markup, whose style gives the page template its YouTube sidebar.
        InitializeComponent();
    }
}

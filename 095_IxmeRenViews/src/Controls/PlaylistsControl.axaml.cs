/*
 * Avalonia code-behind that only loads its markup, deriving from
 * Base.TabWithTracksUserControlBase.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels;

namespace IxmeRen.Views.Controls;

public partial class PlaylistsControl : Base.TabWithTracksUserControlBase
{
    public PlaylistsControl()
    {
        // Builds the controls declared in the matching AXAML file.
        InitializeComponent();
    }
}

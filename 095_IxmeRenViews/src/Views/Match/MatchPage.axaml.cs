/*
 * Avalonia view whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;

namespace IxmeRen.Views.Views.Match;

public partial class MatchPage : UserControl
{
    public MatchPage()
    {
        // Controls declared in markup exist only after this call.
        InitializeComponent();
    }
}

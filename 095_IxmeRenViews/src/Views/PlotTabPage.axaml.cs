/*
 * Code-behind for a user control whose constructor only loads its markup-defined content through
 * InitializeComponent.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions;
using IxmeRen.Navigation.Keys.Attributes;

namespace IxmeRen.Views.Views;

public partial class PlotTabPage : UserControl
{
    public PlotTabPage()
    {
        InitializeComponent();
    }
}

/*
 * A tab control built on TabUserControlBase whose constructor only loads its Avalonia XAML layout
 * through InitializeComponent.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.Views.Controls.Base;
#pragma warning disable CS8618, CS0169

namespace IxmeRen.Views.Controls;

public partial class LoadingAndEmptyTabControl : TabUserControlBase
{
    public LoadingAndEmptyTabControl()
    {
        InitializeComponent();
    }
}

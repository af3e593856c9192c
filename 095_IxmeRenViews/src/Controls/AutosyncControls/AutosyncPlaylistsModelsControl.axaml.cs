/*
 * Backs the autosync playlist grid view: the constructor loads its XAML, then looks up three named
 * elements so code can reach them through fields.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Platform;
using Avalonia.ReactiveUI;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.Filter;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.Views.Controls.ColumnFilter;

namespace IxmeRen.Views.Controls.AutosyncControls;

public class AutosyncPlaylistsModelsControl : UserControl
{
    internal UserControl AutosyncPlaylistRootControl;
    internal DataGrid VisibleData;
    internal CheckBox SelectAllCheckbox;

    public AutosyncPlaylistsModelsControl()
    {
        this.InitializeComponent();
    }
    
    /// <summary>
    /// With loadXaml false the markup is not loaded, but the lookups still run; a missing name
    /// scope or element name leaves that field null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
        AutosyncPlaylistRootControl = this.FindNameScope()?.Find<UserControl>("AutosyncPlaylistRootControl");
        VisibleData = this.FindNameScope()?.Find<DataGrid>("VisibleData");
        SelectAllCheckbox = this.FindNameScope()?.Find<CheckBox>("SelectAllCheckbox");
    }
}

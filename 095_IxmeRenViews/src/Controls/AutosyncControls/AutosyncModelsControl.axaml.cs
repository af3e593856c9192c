/*
 * Avalonia code-behind that loads the control's XAML, then caches the named root control and
 * select-all checkbox in fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using System.Resources;

namespace IxmeRen.Views.Controls.AutosyncControls;

public class AutosyncModelsControl : UserControl
{
    internal UserControl AutosyncRootControl;
    internal CheckBox SelectAllCheckbox;

    public AutosyncModelsControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false, loading is skipped; the fields stay null when no name scope is found.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        AutosyncRootControl = this.FindNameScope()?.Find<UserControl>("AutosyncRootControl");
        SelectAllCheckbox = this.FindNameScope()?.Find<CheckBox>("SelectAllCheckbox");
    }
}

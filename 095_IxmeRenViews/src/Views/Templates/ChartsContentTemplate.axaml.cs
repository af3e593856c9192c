/*
 * Loads the Avalonia markup for a tab view built on TabUserControlBase, then looks up the
 * UserControl named ChartsContentTemplateRootControl and keeps it in an internal field for other
 * code in the assembly.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Xaml.Interactions.Core;
using Avalonia.Xaml.Interactivity;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;
using IxmeRen.Views.Controls.Base;
using IxmeRen.Views.Controls.TabTemplates;
using IxmeRen.Views.Controls.TabTemplates.Base;
using IxmeRen.Views.Behaviors.MultiDataTriggerBehavior;

namespace IxmeRen.Views.Views.Templates;

public class ChartsContentTemplate : TabUserControlBase
{
    internal UserControl ChartsContentTemplateRootControl;

    public ChartsContentTemplate()
    {
        InitializeComponent(true);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        ChartsContentTemplateRootControl = this.FindControl<UserControl>("ChartsContentTemplateRootControl");
    }
}

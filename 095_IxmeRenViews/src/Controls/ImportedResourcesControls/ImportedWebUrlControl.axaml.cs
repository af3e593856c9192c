/*
 * Extends ImportedResourceControlBase, loading its XAML on construction and storing the named root
 * user control, which stays null if no name scope is found.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;
using IxmeRen.Views.Converters;

namespace IxmeRen.Views.Controls.ImportedResourcesControls;

public class ImportedWebUrlControl : ImportedResourceControlBase
{
    internal UserControl ImportedWebUrlRootControl;

    public ImportedWebUrlControl()
    {
        InitializeComponent();
    }
    
    
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        ImportedWebUrlRootControl = this.FindNameScope()?.Find<UserControl>("ImportedWebUrlRootControl");
    }
}

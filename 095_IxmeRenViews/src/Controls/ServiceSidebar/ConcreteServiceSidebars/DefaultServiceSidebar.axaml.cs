/*
 * Avalonia user control whose constructor loads its paired XAML markup at construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;

public class DefaultServiceSidebar : UserControl
{
    public DefaultServiceSidebar()
    {
        InitializeComponent();
    }
    

    /// <summary>
    /// Passing false skips the XAML load, leaving the control without its markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}

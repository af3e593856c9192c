/*
 * Defines a content control that carries a header string and a page body control as Avalonia
 * styled properties, so styles and templates can set or bind them, and loads its companion XAML
 * when constructed.
 */
using Avalonia; 
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

public class HelpPageTemplate : ContentControl
{
    public string Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }
    public Control PageContentControl
    {
        get => GetValue(PageContentControlProperty);
        set => SetValue(PageContentControlProperty, value);
    }
   
    /// <summary>
    /// Registered with no default value, so Header stays null until it is set or styled.
    /// </summary>
    public static readonly StyledProperty<string> HeaderProperty =
        AvaloniaProperty.Register<HelpPageTemplate, string>(nameof(Header));
    
    public static readonly StyledProperty<Control> PageContentControlProperty
        = AvaloniaProperty.Register<HelpPageTemplate, Control>(nameof(PageContentControl));
    public HelpPageTemplate()
    {
        this.InitializeComponent();
      
    }
    /// <summary>
    /// Passing false skips the XAML load, leaving the control without its markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }

}

/*
 * Loads its markup, exposes a styled logo key for styles and bindings, and can look up its named
 * root control after loading.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Enum;
using IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates.Base;

namespace IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates;

public class LeftSideBarServiceAdditionalInfoTemplate : ServiceAdditionalInfoContentControlBase
{
    internal ContentControl LeftSideBarServiceAdditionalInfoTemplateRootControl;

    /// <summary>
    /// With no default given, the logo key starts at the enum's default value.
    /// </summary>
    public static readonly StyledProperty<LeftSideBarLogoKey> LeftSideBarLogoKeyProperty =
        AvaloniaProperty.Register<LeftSideBarServiceAdditionalInfoTemplate, LeftSideBarLogoKey>(nameof(LeftSideBarLogoKey));

    public LeftSideBarLogoKey LeftSideBarLogoKey
    {
        get => GetValue(LeftSideBarLogoKeyProperty);
        set => SetValue(LeftSideBarLogoKeyProperty, value);
    }

    public LeftSideBarServiceAdditionalInfoTemplate()
    {
        // Resolves to the parameterless overload, so the root control field is not set here.
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Passing false only looks up the root control; the field stays null when there is no name
    /// scope or no match.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        LeftSideBarServiceAdditionalInfoTemplateRootControl = this.FindNameScope()?.Find<ContentControl>("LeftSideBarServiceAdditionalInfoTemplateRootControl");
    }
}

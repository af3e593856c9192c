/*
 * Defines a start-page view with a header text and a collection of service groups as styled
 * properties. After loading its markup, it looks up two named elements and stores them in fields
 * so code can reach them.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Models.ServicesModels;
using System.Collections.Generic;

namespace IxmeRen.Views.Views.Templates;

public class StartPageTemplate : UserControl
{
    /// <summary>
    /// These fields are filled by InitializeComponent through a name-scope lookup, and they stay
    /// null if no scope or no element with that name is found.
    /// </summary>
    internal UserControl StartPageTemplateRootControl;
    internal ListBox ServiceGroupsListBox;

    public string MainHeaderText
    {
        get => GetValue(MainHeaderTextProperty);
        set => SetValue(MainHeaderTextProperty, value);
    }
    public IEnumerable<ServicesGroup> ServicesGroups
    {
        get => GetValue(ServicesGroupsProperty);
        set => SetValue(ServicesGroupsProperty, value);
    }

    /// <summary>
    /// No default is given, so the collection is null until it is set or bound.
    /// </summary>
    public static readonly StyledProperty<IEnumerable<ServicesGroup>?> ServicesGroupsProperty =
        AvaloniaProperty.Register<StartPageTemplate, IEnumerable<ServicesGroup>?>("ServicesGroups");
    /// <summary>
    /// This one defaults to string.Empty, so readers get "" rather than null before any value is
    /// set.
    /// </summary>
    public static readonly StyledProperty<string> MainHeaderTextProperty =
        AvaloniaProperty.Register<StartPageTemplate, string>("MainHeaderText", string.Empty);

    public StartPageTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false, the markup is not loaded, and the lookups only find elements in an
    /// existing name scope. The lookups must follow the load.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        StartPageTemplateRootControl = this.FindNameScope()?.Find<UserControl>("StartPageTemplateRootControl");
        ServiceGroupsListBox = this.FindNameScope()?.Find<ListBox>("ServiceGroupsListBox");
    }
}

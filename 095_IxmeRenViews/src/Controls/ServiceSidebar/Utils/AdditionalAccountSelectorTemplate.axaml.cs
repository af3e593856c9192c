/*
 * Provides a templated dropdown account selector: the XAML supplies the visuals, and this class
 * only exposes bindable styled properties for the selected title, item list, item template, extra
 * content and the dropdown's visible and enabled state. The constructor loads the markup and then
 * looks up the named root control. That lookup must come after loading, because the named element
 * comes from the loaded markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using IxmeRen.Views.Controls.DropDownButton.Controls;
using System.Collections;

namespace IxmeRen.Views.Controls.ServiceSidebar.Utils;

public class AdditionalAccountSelectorTemplate : ContentControl
{
    /// <summary>
    /// Stays null if InitializeComponent has not run, if no name scope is found, or if no element
    /// in it carries this name, so callers must check it before use.
    /// </summary>
    internal ContentControl? AdditionalAccountSelectorRootControl;

    public static readonly StyledProperty<string> SelectedItemTitleProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, string>(nameof(SelectedItemTitle));

    public static readonly StyledProperty<IEnumerable> DropDownItemsProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, IEnumerable>(nameof(DropDownItems));

    public static readonly StyledProperty<bool> IsDropDownVisibleProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, bool>(nameof(IsDropDownVisible));

    /// <summary>
    /// The default is false, so the dropdown stays disabled until a setter or binding turns it on.
    /// </summary>
    public static readonly StyledProperty<bool> IsDropDownEnabledProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, bool>(nameof(IsDropDownEnabled), defaultValue: false);

    public static readonly StyledProperty<object> DropDownContentProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, object>(nameof(DropDownContent));

    public static readonly StyledProperty<IDataTemplate> DropDownItemTemplateProperty = AvaloniaProperty.Register<AdditionalAccountSelectorTemplate, IDataTemplate>(nameof(DropDownItemTemplate));

    public string SelectedItemTitle
    {
        get => GetValue(SelectedItemTitleProperty);
        set => SetValue(SelectedItemTitleProperty, value);
    }

    public IEnumerable? DropDownItems
    {
        get => GetValue(DropDownItemsProperty);
        set => SetValue(DropDownItemsProperty, value);
    }

    public bool IsDropDownVisible
    {
        get => GetValue(IsDropDownVisibleProperty);
        set => SetValue(IsDropDownVisibleProperty, value);
    }

    public bool IsDropDownEnabled
    {
        get => GetValue(IsDropDownEnabledProperty);
        set => SetValue(IsDropDownEnabledProperty, value);
    }

    public object? DropDownContent
    {
        get => GetValue(DropDownContentProperty);
        set => SetValue(DropDownContentProperty, value);
    }

    public object? DropDownItemTemplate
    {
        get => GetValue(DropDownItemTemplateProperty);
        set => SetValue(DropDownItemTemplateProperty, value);
    }

    public AdditionalAccountSelectorTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With loadXaml false, the markup is not loaded but the named lookup still runs, so the root
    /// control is only found if the content was loaded some other way.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);

        AdditionalAccountSelectorRootControl = this.FindNameScope()?.Find<ContentControl>("AdditionalAccountSelectorRootControl");
    }

}

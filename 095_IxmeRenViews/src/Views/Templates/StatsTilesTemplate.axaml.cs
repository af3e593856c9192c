/*
 * Declares a control with bindable tile-collection and command styled properties; construction
 * loads its XAML, then looks up the named root element.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.Views.Views.Templates;

public class StatsTilesTemplate : ContentControl
{
    /// <summary>
    /// Set by InitializeComponent from the name scope; stays null if there is no scope or no
    /// element of that name.
    /// </summary>
    internal ContentControl StatsTilesTemplateRootControl;

    public static readonly StyledProperty<IEnumerable<StatsTile>?> TilesProperty =
        AvaloniaProperty.Register<StatsTilesTemplate, IEnumerable<StatsTile>?>(nameof(Tiles));

    public IEnumerable<StatsTile>? Tiles 
    {
        get => GetValue(TilesProperty);
        set => SetValue(TilesProperty, value);
    }
    
    public static readonly StyledProperty<ICommand?> CommandProperty =
        AvaloniaProperty.Register<StatsTilesTemplate, ICommand?>(nameof(Command));

    public ICommand? Command 
    {
        get => GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public StatsTilesTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips the XAML load and only resolves the root control again.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        StatsTilesTemplateRootControl = this.FindNameScope()?.Find<ContentControl>("StatsTilesTemplateRootControl");
    }
}

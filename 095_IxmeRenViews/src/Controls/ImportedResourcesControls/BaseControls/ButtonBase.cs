/*
 * Base for action buttons whose command parameter is built from context. When the template is
 * applied, it multi-binds the DataContext of two named ancestor repeaters and of the control
 * itself, in that order, through Converter. It then lets the subclass attach that binding.
 * Converter is read only at that moment.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;
using IxmeRen.Abstractions.Extensions;

namespace IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;

public abstract class ButtonBase : UserControl
{
    /// <summary>
    /// One-way with data validation: the command comes from the view model and is never written
    /// back.
    /// </summary>
    public static readonly DirectProperty<ButtonBase, ICommand> CommandProperty =
        AvaloniaProperty.RegisterDirect<ButtonBase, ICommand>(
            nameof(Command),
            o => o.Command,
            (o,v) => o.Command = v,defaultBindingMode: BindingMode.OneWay, enableDataValidation: true);
    
    /// <summary>
    /// Receives the three data contexts as its values, with the category first, the resource second
    /// and the control's own context last.
    /// </summary>
    public static readonly DirectProperty<ButtonBase, IMultiValueConverter> ConverterProperty =
        AvaloniaProperty.RegisterDirect<ButtonBase, IMultiValueConverter>(
            nameof(Converter),
            o => o.Converter,
            (o,v) => o.Converter = v,defaultBindingMode: BindingMode.OneWay, enableDataValidation: true);
    
    private ICommand _command;
    public ICommand Command
    {
        get => _command;
        set => SetAndRaise(CommandProperty, ref _command, value);
    }

    private IMultiValueConverter _converter;
    public IMultiValueConverter Converter
    {
        get => _converter;
        set => SetAndRaise(ConverterProperty, ref _converter, value);
    }
    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        // Both repeaters are looked up by name among the ancestors, so the control must be hosted
        // inside them.
        var categoriesRepeater = this.FindAncestorOfType<ItemsRepeater>("CategoriesRepeater");
        var resourcesRepeater = this.FindAncestorOfType<ItemsRepeater>("ResourcesRepeater");
        var binding = new MultiBinding()
        {
            Bindings = new List<IBinding>
            {
                new Binding("DataContext")
                {
                    Source = categoriesRepeater,
                    Mode = BindingMode.Default,
                },
                new Binding("DataContext")
                {
                    Source = resourcesRepeater,
                    Mode = BindingMode.Default,
                },
                new Binding("DataContext")
                {
                    Source = this,
                    Mode = BindingMode.Default,
                }
            },
            Converter = Converter
        };
        
        // Subclasses choose which property on their inner control receives the combined parameter.
        BindCommandParameter(binding);
    }
    
    protected abstract void BindCommandParameter(MultiBinding binding);
}

/*
 * Avalonia user control exposing two bindable direct properties, an untyped sequence of items and
 * a data template, each backed by a plain field whose setter notifies listeners of changes.
 */
using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;

namespace IxmeRen.Views.Controls.ServiceControls;

public partial class ImportedResourcesControl : UserControl
{
    /// <summary>
    /// A direct property keeps its value in the field below and reads or writes it through the CLR
    /// accessors rather than Avalonia's value store.
    /// </summary>
    public static readonly DirectProperty<ImportedResourcesControl, IEnumerable?> ServicesProperty =
        AvaloniaProperty.RegisterDirect<ImportedResourcesControl, IEnumerable?>(
            nameof(Services), 
            o => o.Services, 
            (o, v) => o.Services = v);

    private IEnumerable? _services;
    public IEnumerable? Services
    {
        get => _services;
        // SetAndRaise assigns the field and raises a change notification only when the value
        // actually changes.
        set => SetAndRaise(ServicesProperty, ref _services, value);
    }
    
    public static readonly DirectProperty<ImportedResourcesControl, DataTemplate?> ImportedResourceTemplateProperty 
        = AvaloniaProperty.RegisterDirect<ImportedResourcesControl, DataTemplate?>(
        nameof(ImportedResourceTemplate),
        o => o.ImportedResourceTemplate,
        (o, v) => o.ImportedResourceTemplate = v);

    private DataTemplate? _importedResourceTemplate;
    public DataTemplate? ImportedResourceTemplate
    {
        get => _importedResourceTemplate;
        set => SetAndRaise(ImportedResourceTemplateProperty, ref _importedResourceTemplate, value);
    }

    public ImportedResourcesControl()
    {
        // Loads the XAML content; named children exist only after this call.
        InitializeComponent();
    }
}

/*
 * Exposes a bindable encoding-selection command on an imported-file row and runs it when the user
 * picks an encoding from the dropdown. After the template is applied, the row finds its two
 * enclosing ItemsRepeaters and subscribes to the combo box's selection. On each pick, a converter
 * from the control's resources turns the category, resource and file data contexts into
 * configuration args, which are passed to the command.
 */
using System.Reactive.Linq;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings.EventArgs;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;
using IxmeRen.Views.Converters;
using ReactiveUI;

namespace IxmeRen.Views.Controls.ImportedResourcesControls;

public partial class ImportedFileControl : ImportedResourceControlBase
{
    /// <summary>
    /// Direct property that binds one-way by default, with data validation enabled.
    /// </summary>
    public static readonly DirectProperty<ImportedFileControl, ICommand> SelectEncodingCommandProperty =
        AvaloniaProperty.RegisterDirect<ImportedFileControl, ICommand>(
            nameof(SelectEncodingCommand),
            o => o.SelectEncodingCommand,
            (o, v) => o.SelectEncodingCommand = v,
            null!,
            BindingMode.OneWay,
            true);

    private ICommand _selectEncodingCommand = null!;

    public ICommand SelectEncodingCommand
    {
        get => _selectEncodingCommand;
        set => SetAndRaise(SelectEncodingCommandProperty, ref _selectEncodingCommand, value);
    }

    public ImportedFileControl()
    {
        InitializeComponent();
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);

        // Only the repeaters are captured here; their DataContext values are read anew on each
        // selection.
        var categoriesRepeater = this.FindAncestorOfType<ItemsRepeater>("CategoriesRepeater")!;
        var resourcesRepeater = this.FindAncestorOfType<ItemsRepeater>("ResourcesRepeater")!;

        var converter = Resources["ConfigureImportedFileConverter"]
            as ConfigureImportedFileConverter;

        // Skip(1) drops the value emitted on subscribe, and the IsDropDownOpen filter ignores
        // changes made while the dropdown is closed. Context order (category, resource, file) is
        // what the converter receives.
        SelectedEncodingComboBox.GetObservable(SelectingItemsControl.SelectedItemProperty)
            .Skip(1)
            .Where(_ => SelectedEncodingComboBox.IsDropDownOpen)
            .Subscribe(_ => SelectEncodingCommand.Execute(converter!
                .Convert(new List<object?>
                    {
                        categoriesRepeater.DataContext,
                        resourcesRepeater.DataContext,
                        DataContext
                    }, typeof(ConfigureImportedResourceArgs<ImportedFile>), null,
                    System.Globalization.CultureInfo.CurrentCulture)));
    }
}

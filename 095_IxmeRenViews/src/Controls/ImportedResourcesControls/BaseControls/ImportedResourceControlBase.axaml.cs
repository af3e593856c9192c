/*
 * A base user control that gives derived resource controls two bindable command slots, one for
 * deleting and one for editing. Both are Avalonia direct properties, so each value lives in a
 * private field and is reached through its CLR property. Each setter goes through SetAndRaise, so
 * bindings and listeners are notified when the command is replaced.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;

public class ImportedResourceControlBase : UserControl
{
    /// <summary>
    /// With enableDataValidation set to true, binding errors on this command are reported to the
    /// control as data validation.
    /// </summary>
    public static readonly DirectProperty<ImportedResourceControlBase, ICommand> DeleteCommandProperty =
        AvaloniaProperty.RegisterDirect<ImportedResourceControlBase, ICommand>(nameof(DeleteCommand),
            o => o.DeleteCommand, (o, v) => o.DeleteCommand = v, enableDataValidation: true);

    public static readonly DirectProperty<ImportedResourceControlBase, ICommand> EditCommandProperty =
        AvaloniaProperty.RegisterDirect<ImportedResourceControlBase, ICommand>(nameof(EditCommand),
            o => o.EditCommand, (o, v) => o.EditCommand = v, enableDataValidation: true);

    private ICommand _deleteCommand;
    private ICommand _editCommand;

    public ICommand DeleteCommand
    {
        get => _deleteCommand;
        set => SetAndRaise(DeleteCommandProperty, ref _deleteCommand, value);
    }

    public ICommand EditCommand
    {
        get => _editCommand;
        set => SetAndRaise(EditCommandProperty, ref _editCommand, value);
    }
}

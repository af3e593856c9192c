/*
 * Edit variant of the shared button: it loads its XAML, finds the confirmation template by name,
 * and binds the template's confirm-command parameter to the base class's multi-binding of
 * category, resource and own data contexts.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;

public class EditButton : ButtonBase
{
    internal UserControl EditButtonRootControl;
    internal Views.Templates.EditWithConfirmationTemplate EditTemplate;

    public EditButton()
    {
        InitializeComponent();
    }

    protected override void BindCommandParameter(MultiBinding binding)
    {
        EditTemplate.Bind(IxmeRen.Views.Views.Templates.EditWithConfirmationTemplate.ConfirmCommandParameterProperty,binding);
    }

    
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        EditButtonRootControl = this.FindNameScope()?.Find<UserControl>("EditButtonRootControl");
        EditTemplate = this.FindNameScope()?.Find<Views.Templates.EditWithConfirmationTemplate>("EditTemplate");
    }
}

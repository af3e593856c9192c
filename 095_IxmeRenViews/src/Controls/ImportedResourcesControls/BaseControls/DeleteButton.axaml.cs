/*
 * Delete variant of the shared button: it loads its XAML, finds the inner icon button by name, and
 * binds that button's CommandParameter to the base class's context multi-binding.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ImportedResourcesControls.BaseControls;

public class DeleteButton : ButtonBase
{
    internal UserControl DeleteButtonRootControl;
    internal DeleteIconButton DeleteButtonControl;

    public DeleteButton()
    {
        InitializeComponent();
    }

    protected override void BindCommandParameter(MultiBinding binding)
    {
        DeleteButtonControl.Bind(Button.CommandParameterProperty,binding);
    }

    
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        DeleteButtonRootControl = this.FindNameScope()?.Find<UserControl>("DeleteButtonRootControl");
        DeleteButtonControl = this.FindNameScope()?.Find<DeleteIconButton>("DeleteButtonControl");
    }
}

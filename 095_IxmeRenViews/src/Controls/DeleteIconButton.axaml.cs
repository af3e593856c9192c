/*
 * A Button whose style key is set to Button so it takes the standard button theme, with its own
 * XAML markup loaded at construction.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls;

public class DeleteIconButton : Button
{
    internal Button? DeleteIconButtonControl = null;
    
    protected override Type StyleKeyOverride => typeof(Button);
    
    public DeleteIconButton()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        DeleteIconButtonControl = this.FindNameScope()?.Find<Button>(nameof(DeleteIconButtonControl));
    }
}

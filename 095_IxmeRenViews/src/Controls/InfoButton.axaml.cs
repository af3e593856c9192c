/*
 * A Button subclass that loads its own markup when constructed and, through StyleKeyOverride,
 * takes the theme's ordinary Button styles.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

namespace IxmeRen.Views.Controls;

public partial class InfoButton : Button
{
    public InfoButton()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
    
    protected override Type StyleKeyOverride => typeof(Button);
}

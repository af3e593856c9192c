/*
 * An Avalonia content control that exposes an arrow Geometry as a styled property, so styles or
 * bindings can set it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Media;
using IxmeRen.Abstractions;

namespace IxmeRen.Views.Views.Templates;

public partial class ArrowDirectionTemplate : ContentControl
{
    public Geometry ArrowGeometry
    {
        get => GetValue(ArrowGeometryProperty);
        set => SetValue(ArrowGeometryProperty, value);
    }

    /// <summary>
    /// The default is null, so ArrowGeometry stays null until a style, binding or setter assigns
    /// it.
    /// </summary>
    public static readonly StyledProperty<Geometry> ArrowGeometryProperty = AvaloniaProperty.Register<ArrowDirectionTemplate,  Geometry>(nameof(ArrowGeometry), null);

    public ArrowDirectionTemplate()
    {
        // Loads the control's paired AXAML markup.
        InitializeComponent();
    }
}

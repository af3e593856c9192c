using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Media;

namespace IxmeRen.Views.Controls;

/// <summary>A small arrow pointing down, the sign of an opened list, in the text colour of the theme.</summary>
public class ArrowDownControl : Path
{
    public ArrowDownControl()
    {
        Data = Geometry.Parse("M0,0 L5,5 L10,0");
        Width = 10;
        Height = 6;
        StrokeThickness = 1.5;
        this[!StrokeProperty] = this.GetResourceObservable("TextForegroundColor").ToBinding();
    }
}

/// <summary>A small arrow pointing right, the sign of a closed list, in the text colour of the theme.</summary>
public class ArrowRightControl : Path
{
    public ArrowRightControl()
    {
        Data = Geometry.Parse("M0,0 L5,5 L0,10");
        Width = 6;
        Height = 10;
        StrokeThickness = 1.5;
        this[!StrokeProperty] = this.GetResourceObservable("TextForegroundColor").ToBinding();
    }
}

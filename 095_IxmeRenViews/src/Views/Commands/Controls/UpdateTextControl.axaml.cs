/*
 * User control for editing one titled text value. It exposes the title, the value and the input
 * height as styled properties so markup can bind to them. After the XAML loads, it caches its
 * three named parts in fields.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Commands.Controls;

public class UpdateTextControl : UserControl
{
    public static readonly StyledProperty<string> TitleProperty = AvaloniaProperty.Register<UpdateTextControl, string>(nameof(Title));
    public static readonly StyledProperty<string> ValueProperty = AvaloniaProperty.Register<UpdateTextControl, string>(nameof(Value));
    /// <summary>
    /// The input height defaults to 30 when nothing sets it.
    /// </summary>
    public static readonly StyledProperty<double> InputHeightProperty = AvaloniaProperty.Register<UpdateTextControl, double>(nameof(InputHeight), 30);

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    
    public string Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }
    
    public double InputHeight
    {
        get => GetValue(InputHeightProperty);
        set => SetValue(InputHeightProperty, value);
    }
    
    #region Controls

    internal UserControl UpdateTextRootControl;
    internal TextBlock TitleControl;
    internal TextBox InputControl;


    #endregion

    public UpdateTextControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the markup but still runs the name lookups.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        UpdateTextRootControl = this.FindNameScope()?.Find<UserControl>("UpdateTextRootControl");
        TitleControl = this.FindNameScope()?.Find<TextBlock>("TitleControl");
        InputControl = this.FindNameScope()?.Find<TextBox>("InputControl");
    }
}

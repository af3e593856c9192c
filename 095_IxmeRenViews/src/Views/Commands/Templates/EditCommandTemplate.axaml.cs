/*
 * Defines a reusable Avalonia control for editing screens that callers configure through bindable
 * styled properties: a title, an image source with a fallback image, an update command and a
 * confirm command, each with its own enabled flag, and a caller-supplied Body control.
 */
using Avalonia.Controls;
using Avalonia;
using System.Windows.Input;

namespace IxmeRen.Views.Views.Commands.Templates;

public partial class EditCommandTemplate : UserControl
{
    /// <summary>
    /// Each property is registered under its owner type with the nameof of its wrapper. This keeps
    /// the CLR accessor and the binding and styling system on the same key. Unset values fall back
    /// to the type default, which is null for strings and commands.
    /// </summary>
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<EditCommandTemplate, string>(nameof(Title));
    
    public static readonly StyledProperty<string> ImageSourceProperty =
        AvaloniaProperty.Register<EditCommandTemplate, string>(nameof(ImageSource));
    
    public static readonly StyledProperty<string> DefaultImageProperty =
        AvaloniaProperty.Register<EditCommandTemplate, string>(nameof(DefaultImage));
    
    public static readonly StyledProperty<ICommand?> UpdateCommandProperty =
        AvaloniaProperty.Register<EditCommandTemplate, ICommand?>(nameof(UpdateCommand));
    
    /// <summary>
    /// No default is given here, so the update action starts disabled (false) until a binding or
    /// setter enables it.
    /// </summary>
    public static readonly StyledProperty<bool> IsUpdateEnabledProperty =
        AvaloniaProperty.Register<EditCommandTemplate, bool>(nameof(IsUpdateEnabled));
    
    public static readonly StyledProperty<ICommand?> ConfirmCommandProperty =
        AvaloniaProperty.Register<EditCommandTemplate, ICommand?>(nameof(ConfirmCommand));
    
    /// <summary>
    /// Unlike IsUpdateEnabled, this defaults to true, so the confirm action is enabled unless a
    /// consumer sets it to false.
    /// </summary>
    public static readonly StyledProperty<bool> IsConfirmEnabledProperty =
        AvaloniaProperty.Register<EditCommandTemplate, bool>(nameof(IsConfirmEnabled), defaultValue: true);

    public static readonly StyledProperty<Control?> BodyProperty =
        AvaloniaProperty.Register<EditCommandTemplate, Control?>(nameof(Body));

    /// <summary>
    /// The wrappers go through GetValue and SetValue so that bindings, styles and change
    /// notifications see every write. A backing field would bypass them.
    /// </summary>
    public string ImageSource
    {
        get => GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public string DefaultImage
    {
        get => GetValue(DefaultImageProperty);
        set => SetValue(DefaultImageProperty, value);
    }

    public ICommand? UpdateCommand
    {
        get => GetValue(UpdateCommandProperty);
        set => SetValue(UpdateCommandProperty, value);
    }

    public bool IsUpdateEnabled
    {
        get => GetValue(IsUpdateEnabledProperty);
        set => SetValue(IsUpdateEnabledProperty, value);
    }

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public ICommand? ConfirmCommand
    {
        get => GetValue(ConfirmCommandProperty);
        set => SetValue(ConfirmCommandProperty, value);
    }

    public bool IsConfirmEnabled
    {
        get => GetValue(IsConfirmEnabledProperty);
        set => SetValue(IsConfirmEnabledProperty, value);
    }

    public Control? Body
    {
        get => GetValue(BodyProperty);
        set => SetValue(BodyProperty, value);
    }

    /// <summary>
    /// InitializeComponent loads the control's markup. Without it, no visual content is built and
    /// the properties have nothing to display in.
    /// </summary>
    public EditCommandTemplate()
    {
        InitializeComponent();
    }
}

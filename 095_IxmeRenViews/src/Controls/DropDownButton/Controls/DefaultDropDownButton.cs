using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;

namespace IxmeRen.Views.Controls.DropDownButton.Controls;

/// <summary>
/// A drop-down button whose popup lists <see cref="ItemsSource"/> with <see cref="ItemTemplate"/>; the views give
/// the inner DropDownButton its content by a style.
/// </summary>
public class DefaultDropDownButton : UserControl
{
    public static readonly StyledProperty<IEnumerable> ItemsSourceProperty =
        AvaloniaProperty.Register<DefaultDropDownButton, IEnumerable>(nameof(ItemsSource));

    public static readonly StyledProperty<IDataTemplate> ItemTemplateProperty =
        AvaloniaProperty.Register<DefaultDropDownButton, IDataTemplate>(nameof(ItemTemplate));

    /// <summary>
    /// The popup is built once, and replacing Content later would drop the bindings below.
    /// </summary>
    public DefaultDropDownButton()
    {
        Content = new DropDownButton
        {
            PopupContent = new ItemsControl
            {
                [!ItemsControl.ItemsSourceProperty] = this[!ItemsSourceProperty],
                [!ItemsControl.ItemTemplateProperty] = this[!ItemTemplateProperty]
            }
        };
    }

    public IEnumerable ItemsSource
    {
        get => GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public IDataTemplate ItemTemplate
    {
        get => GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }
}

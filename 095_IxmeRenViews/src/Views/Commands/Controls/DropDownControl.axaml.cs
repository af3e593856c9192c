using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Commands.Controls;

/// <summary>
/// Labelled drop-down of a command window. Title heads the list, ItemTemplate shows its items, and
/// SelectedItem is bound two-way, so a pick in the list writes back into SelectedItem.
/// </summary>
public class DropDownControl : UserControl
{
    public static readonly StyledProperty<string> TitleProperty = AvaloniaProperty.Register<DropDownControl, string>(nameof(Title));
    public static readonly StyledProperty<IEnumerable> ItemsSourceProperty = AvaloniaProperty.Register<DropDownControl, IEnumerable>(nameof(ItemsSource));
    public static readonly StyledProperty<object> SelectedItemProperty =
        AvaloniaProperty.Register<DropDownControl, object>(nameof(SelectedItem), defaultBindingMode: BindingMode.TwoWay);
    public static readonly StyledProperty<IDataTemplate> ItemTemplateProperty = AvaloniaProperty.Register<DropDownControl, IDataTemplate>(nameof(ItemTemplate));

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public IEnumerable ItemsSource
    {
        get => GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public IDataTemplate ItemTemplate
    {
        get => GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    #region Controls

    internal UserControl DropDownRootControl;
    internal ComboBox ComboBoxControl;

    #endregion

    public DropDownControl()
    {
        this.InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        DropDownRootControl = this.FindNameScope()?.Find<UserControl>("DropDownRootControl");
        ComboBoxControl = this.FindNameScope()?.Find<ComboBox>("ComboBoxControl");
    }
}

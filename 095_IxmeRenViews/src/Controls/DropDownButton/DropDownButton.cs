using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Interactivity;
using Avalonia.VisualTree;

namespace IxmeRen.Views.Controls.DropDownButton;

/// <summary>
/// Shows its <see cref="ContentControl.Content"/> (usually a button); a click on it opens a popup under it with
/// <see cref="PopupContent"/>, and a click on a button in the popup, or outside it, closes the popup again.
/// </summary>
public class DropDownButton : ContentControl
{
    public static readonly StyledProperty<object> PopupContentProperty =
        AvaloniaProperty.Register<DropDownButton, object>(nameof(PopupContent));

    public static readonly StyledProperty<bool> IsDropDownOpenProperty =
        AvaloniaProperty.Register<DropDownButton, bool>(nameof(IsDropDownOpen));

    private readonly Popup _popup;
    private readonly ContentPresenter _popupPresenter;

    public DropDownButton()
    {
        _popupPresenter = new ContentPresenter { [!ContentPresenter.ContentProperty] = this[!PopupContentProperty] };
        _popupPresenter.AddHandler(Button.ClickEvent, (_, _) => IsDropDownOpen = false);
        _popup = new Popup
        {
            PlacementTarget = this,
            Placement = PlacementMode.BottomEdgeAlignedRight,
            IsLightDismissEnabled = true,
            Child = new Border
            {
                [!Border.BackgroundProperty] = this.GetResourceObservable("DropDownMenuBackgroundColor").ToBinding(),
                Child = _popupPresenter
            }
        };
        _popup[!!Popup.IsOpenProperty] = this[!!IsDropDownOpenProperty];
        LogicalChildren.Add(_popup);
        VisualChildren.Add(_popup);
        AddHandler(Button.ClickEvent, OnClick);
        // Its own style key (styles name DropDownButton), with a content control's template: the content's presenter.
        Template = new FuncControlTemplate<DropDownButton>((button, _) => new ContentPresenter
        {
            Name = "PART_ContentPresenter",
            [!ContentPresenter.ContentProperty] = button[!ContentProperty],
            [!ContentPresenter.ContentTemplateProperty] = button[!ContentTemplateProperty]
        });
    }

    public object PopupContent
    {
        get => GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }

    public bool IsDropDownOpen
    {
        get => GetValue(IsDropDownOpenProperty);
        set => SetValue(IsDropDownOpenProperty, value);
    }

    private void OnClick(object sender, RoutedEventArgs e)
    {
        // Clicks from the popup's own buttons close it; a click on the content opens or closes it.
        if (e.Source is Visual source && (source == _popup.Child || _popup.Child.IsVisualAncestorOf(source)))
            IsDropDownOpen = false;
        else
            IsDropDownOpen = !IsDropDownOpen;
    }
}

/*
 * A templated content control for an auto-sync service item that exposes an arbitrary extra-info
 * object and a service model as styled properties for its markup to bind to. The constructor loads
 * the paired XAML.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.ViewModels.Models.AutoSyncModels;

namespace IxmeRen.Views.Controls.AutosyncControls.Templates;
public partial class AutoSyncServiceItemTemplate : ContentControl
{


    public object AdditionalServiceInfo
    {
        get => GetValue(AdditionalServiceInfoProperty);
        set => SetValue(AdditionalServiceInfoProperty, value);
    }
    /// <summary>
    /// This is a styled property, so styles, bindings and templates can supply its value. Typed as
    /// object, it accepts any content.
    /// </summary>
    public static readonly StyledProperty<object> AdditionalServiceInfoProperty =
   AvaloniaProperty.Register<AutoSyncServiceItemTemplate, object>(
       nameof(AdditionalServiceInfo));

    public AutoSyncServiceModelBase AutoSyncServiceModel
    {
        get => GetValue(AutoSyncServiceModelProperty);
        set => SetValue(AutoSyncServiceModelProperty, value);
    }
    /// <summary>
    /// No default is registered, so it stays null until set, and bindings should tolerate that.
    /// </summary>
    public static readonly StyledProperty<AutoSyncServiceModelBase> AutoSyncServiceModelProperty =
   AvaloniaProperty.Register<AutoSyncServiceItemTemplate, AutoSyncServiceModelBase>(
       nameof(AutoSyncServiceModel));

    public AutoSyncServiceItemTemplate()
    {
        InitializeComponent();
    }
}

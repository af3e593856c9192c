/*
 * A TabUserControlBase subclass that adds a bindable Label styled property and loads its markup in
 * the constructor; it holds no other logic.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Timers;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Settings;
using IxmeRen.ViewModels.Constants;
using IxmeRen.Views.Controls.Base;
using ReactiveUI;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Views.Controls;

public partial class AutoSyncEmptyTabControl : TabUserControlBase
{
    public string Label
    {
        get => GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    /// <summary>
    /// Registered without a default, so Label stays null until a binding, style or setter supplies
    /// it.
    /// </summary>
    public static readonly StyledProperty<string> LabelProperty = AvaloniaProperty.Register<AutoSyncEmptyTabControl, string>(
        nameof(Label));

    public AutoSyncEmptyTabControl()
    {
        InitializeComponent();
    }
}

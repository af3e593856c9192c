/*
 * Shows an empty-tab placeholder by binding IsVisible to the selected tab's Loading flag combined
 * with the EmptyControlVisibility property. InitializeComponent loads the XAML and looks up the
 * named root control.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Views.Controls.Base;
using ReactiveUI;
using System.Reactive.Linq;

namespace IxmeRen.Views.Controls;

public class EmptyTabControl : TabUserControlBase
{
    public static readonly StyledProperty<string> EmptyControlTextProperty =
        AvaloniaProperty.Register<EmptyTabControl, string>(nameof(EmptyControlText));

    public static readonly StyledProperty<bool> EmptyControlVisibilityProperty =
        AvaloniaProperty.Register<EmptyTabControl, bool>(nameof(EmptyControlVisibility));
    
    internal UserControl? EmptyTabRootControl = null;

    public string EmptyControlText
    {
        get => GetValue(EmptyControlTextProperty);
        set => SetValue(EmptyControlTextProperty, value);
    }

    public bool EmptyControlVisibility
    {
        get => GetValue(EmptyControlVisibilityProperty);
        set => SetValue(EmptyControlVisibilityProperty, value);
    }

    public EmptyTabControl() => InitializeComponent();

    protected override void OnInitialized()
    {
        var loadingObservable = this.WhenAnyValue(x => x.SelectedTab.Loading);
        // Property-changed notifications fire only on a change, so StartWith supplies the current
        // value first. Without it, CombineLatest would emit nothing until the property changed
        // once.
        var visibilityObservable = this.GetPropertyChangedObservable(EmptyControlVisibilityProperty)
            .Select(x => x.NewValue is bool vis && vis)
            .StartWith(EmptyControlVisibility);

        // The result is visible only when the tab is not loading and visibility is requested. For
        // example, Loading false with visibility true shows the control, and Loading true hides it
        // either way. Repeated results are dropped, and the assignment runs on the UI thread.
        loadingObservable.CombineLatest(visibilityObservable)
            .Select(x => !x.Item1 && x.Item2)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .BindTo(this, x => x.IsVisible);
                
        base.OnInitialized();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        EmptyTabRootControl = this.FindNameScope()?.Find<UserControl>(nameof(EmptyTabRootControl));
    }
}

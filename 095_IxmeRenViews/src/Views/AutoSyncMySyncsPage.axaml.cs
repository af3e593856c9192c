using System;
using System.Reactive.Linq;
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Threading;
using ReactiveUI;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.Views.Views;

public partial class AutoSyncMySyncsPage : UserControl
{
    /// <summary>
    /// Keys must match the x:Key entries in this page's XAML resources.
    /// </summary>
    private const string NoSyncsControlResourceKey = "NoSyncsControl";
    private const string SyncTableControlResourceKey = "SyncsTableControl";

    private string _selectedResourceKey;

    public AutoSyncMySyncsPage()
    {
        InitializeComponent();
    }
    /// <summary>
    /// DataContext must already be a MainViewModel here, or this throws.
    /// </summary>
    protected override void OnInitialized()
    {
        (DataContext as MainViewModel)!.AutoSyncVM.VisibleAutoSyncModels.WhenAnyValue(x => x.Count)
            // Posted, so that the table is swapped in after the change of the list has reached it (else a table put in
            // while the count changes reads the new sync, then gets it again as an added row).
            .ObserveOn(new AvaloniaSynchronizationContext())
            .Subscribe(x =>
            {
                var newResourceKey = x == 0 ? NoSyncsControlResourceKey : SyncTableControlResourceKey;
                // Only transitions between empty and non-empty swap the presenter; other count
                // changes keep the current control.
                if (_selectedResourceKey == newResourceKey)
                {
                    return;
                }

                _selectedResourceKey = newResourceKey;
                Resources!.TryGetResource(newResourceKey, ThemeVariant.Default, out var resource);
                SyncsPresenter.Content = resource;
            });
        base.OnInitialized();
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;

/// <summary>
/// A command that shows a playlist (or album) as a shop receipt: one line per track with its
/// zero-based position, then the count and total duration.
/// </summary>
public abstract class ReceiptModeCommandVmBase : CommandViewModelBase
{
    private IxmeRenWithTracksBase _targetItem;

    protected ReceiptModeCommandVmBase(string name, MainViewModel mainViewModel, string commandClass = null)
        : base(name, commandClass)
    {
        MainViewModel = mainViewModel;
    }

    public MainViewModel MainViewModel { get; }

    /// <summary>
    /// Run by the receipt window's bottom bar when the user closes it.
    /// </summary>
    public ICommand CancelCommand { get; set; }

    /// <summary>
    /// The item whose tracks the receipt lists.
    /// </summary>
    public IxmeRenWithTracksBase TargetItem
    {
        get => _targetItem;
        set
        {
            SetProperty(ref _targetItem, value);
            this.RaisePropertyChanged(nameof(ReceiptItems));
        }
    }

    /// <summary>
    /// The target's tracks keyed by their zero-based position.
    /// </summary>
    public IReadOnlyList<KeyValuePair<int, IxmeRenTrack>> ReceiptItems =>
        TargetItem?.AllTracks.Select((track, index) => new KeyValuePair<int, IxmeRenTrack>(index, track)).ToList()
        ?? new List<KeyValuePair<int, IxmeRenTrack>>();
}

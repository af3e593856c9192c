using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The add-track dialog: the service's tracks that answer the search text, to tick, and the command that adds
/// the ticked ones to the playlist.
/// </summary>
public class AddTrackViewModel : CommandDialogViewModelBase
{
    private readonly Func<IxmeRenTrack, CancellationToken, Task<IReadOnlyList<IxmeRenTrack>>> _search;
    private string _searchText = string.Empty;
    private CancellationTokenSource _searching;

    /// <param name="search">The service's search (<see cref="Base.SectionViewModelBase.SearchTracksAsync"/>).</param>
    public AddTrackViewModel(Func<IxmeRenTrack, CancellationToken, Task<IReadOnlyList<IxmeRenTrack>>> search)
    {
        _search = search;
        SelectAllCommand = ReactiveCommand.Create<bool?>(isChecked => Tracks.SelectAll(isChecked == true));
        this.WhenAnyValue(x => x.SearchText).Skip(1).Throttle(TimeSpan.FromMilliseconds(400))
            .ObserveOn(RxApp.MainThreadScheduler).Subscribe(text => _ = SearchAsync(text));
    }

    public string SearchText
    {
        get => _searchText;
        set => SetProperty(ref _searchText, value ?? string.Empty);
    }

    public TrackChoices Tracks { get; } = new();

    /// <summary>
    /// Takes whether the select-all box is ticked.
    /// </summary>
    public ICommand SelectAllCommand { get; }

    public ICommand AddTracksCommand { get; set; }

    public IReadOnlyList<IxmeRenTrack> SelectedTracks => Tracks.Where(x => x.IsSelected).ToList();

    /// <summary>
    /// Searches the service for the text (the last search wins); a failed search lists nothing.
    /// </summary>
    public async Task SearchAsync(string text)
    {
        _searching?.Cancel();
        var searching = _searching = new CancellationTokenSource();
        IReadOnlyList<IxmeRenTrack> found;
        try
        {
            found = string.IsNullOrWhiteSpace(text)
                ? Array.Empty<IxmeRenTrack>()
                : await _search(new IxmeRenTrack { Title = text.Trim() }, searching.Token);
        }
        catch (Exception)
        {
            found = Array.Empty<IxmeRenTrack>();
        }

        if (!searching.IsCancellationRequested)
        {
            Tracks.Reset(found);
        }
    }

    /// <summary>
    /// The tracks found, and whether all of them are ticked.
    /// </summary>
    public class TrackChoices : ObservableCollection<IxmeRenTrack>
    {
        public bool IsAllSelected => Count > 0 && this.All(x => x.IsSelected);

        public void SelectAll(bool isSelected)
        {
            foreach (var track in this)
            {
                track.IsSelected = isSelected;
            }
        }

        public void Reset(IEnumerable<IxmeRenTrack> tracks)
        {
            foreach (var track in this)
            {
                track.PropertyChanged -= OnTrackChanged;
            }

            Clear();
            foreach (var track in tracks)
            {
                track.IsSelected = false;
                track.PropertyChanged += OnTrackChanged;
                Add(track);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsAllSelected)));
        }

        private void OnTrackChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IxmeRenTrack.IsSelected))
            {
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsAllSelected)));
            }
        }
    }
}

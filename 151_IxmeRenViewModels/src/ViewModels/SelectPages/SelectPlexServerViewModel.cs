using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SelectPages;

/// <summary>
/// The pages where the user picks a Plex server: for the section and its commands ("SelectCommandServer") and for a
/// transfer to Plex ("SelectTransferServer").
/// </summary>
public class SelectPlexServerViewModel : SelectPageViewModelBase<Resources>
{
    public SelectPlexServerViewModel()
    {
        this.WhenAnyValue(x => x.SelectedItem).Subscribe(_ => this.RaisePropertyChanged(nameof(SelectedServer)));
    }

    public ObservableCollection<Resources> Servers => Items;

    public Resources SelectedServer
    {
        get => SelectedItem;
        set => SelectedItem = value;
    }

    public ReactiveCommand<Unit, Unit> ConnectCommand => ContinueCommand;
}

using System.Collections.ObjectModel;
using IxmeRen.Lib.Plex.Models.UserModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks the Plex managed account (a home user) that a transfer writes to.
/// </summary>
public class SelectPlexManagedAccountViewModel : SelectPageViewModelBase<ManagedAccount>
{
    public SelectPlexManagedAccountViewModel()
    {
        this.WhenAnyValue(x => x.SelectedItem).Subscribe(_ => this.RaisePropertyChanged(nameof(SelectedAccount)));
    }

    public ObservableCollection<ManagedAccount> ManagedAccounts => Items;

    public ManagedAccount SelectedAccount
    {
        get => SelectedItem;
        set => SelectedItem = value;
    }
}

using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The page where the user picks the destination of a transfer (the sections that can take playlists); picking one
/// runs the transfer of the selection there.
/// </summary>
public class TransferToViewModel : StartViewModelBase
{
    private SectionViewModelBase _destination;

    public SectionViewModelBase Destination
    {
        get => _destination;
        private set => SetProperty(ref _destination, value);
    }

    /// <summary>
    /// Runs the transfer to a destination (the transfer view model's).
    /// </summary>
    public Func<SectionViewModelBase, Task> Transfer { get; set; }

    protected override Task SelectServiceAsync(SectionViewModelBase section)
    {
        Destination = section;
        return Transfer?.Invoke(section) ?? Task.CompletedTask;
    }
}

using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The statistics page: the services to see statistics of (logic: stats issue).
/// </summary>
public class StatsViewModel : Base.StartViewModelBase
{
    public HelpViewModel LinkOpener { get; } = new();

    protected override System.Threading.Tasks.Task SelectServiceAsync(Base.SectionViewModelBase section) => System.Threading.Tasks.Task.CompletedTask;
}

using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// What the Sonos panel of the side bar binds to: the service's state and the speakers.
/// </summary>
public class SonosViewModel : ViewModelBase
{
    public SonosUserInfo UserInfo { get; } = new();

    public ServiceBusyState Service { get; } = new();

}

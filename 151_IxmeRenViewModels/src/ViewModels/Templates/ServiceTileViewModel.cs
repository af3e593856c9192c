using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Templates;

/// <summary>
/// What a service's tile shows: its name, description and, under the logo, its sign-in (the
/// signed-in account, the sign-in's progress and the add-account button).
/// </summary>
public class ServiceTileViewModel : ViewModelBase
{
    private string _description = string.Empty;

    public ServiceTileViewModel(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    /// <summary>
    /// The service's sign-in, as the tile's additional information shows it.
    /// </summary>
    public InitializationManagerViewModelBase AdditionalInfo { get; protected set; }
}

using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Templates;

/// <summary>
/// What a service's tile shows: its name, description and a line of additional information (for
/// example the signed-in account).
/// </summary>
public class ServiceTileViewModel : ViewModelBase
{
    private string _description = string.Empty;
    private string _additionalInfo = string.Empty;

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

    public string AdditionalInfo
    {
        get => _additionalInfo;
        set
        {
            SetProperty(ref _additionalInfo, value);
            this.RaisePropertyChanged(nameof(IsAdditionalInfoVisible));
        }
    }

    public bool IsAdditionalInfoVisible => !string.IsNullOrEmpty(AdditionalInfo);
}

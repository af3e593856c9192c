using IxmeRen.Abstractions.Enum;

namespace IxmeRen.ViewModels.Models.Settings;

/// <summary>
/// The language that the user picked; null until one is picked.
/// </summary>
public class LanguageSettings
{
    public LanguageEnum? SelectedLanguage { get; set; }
}

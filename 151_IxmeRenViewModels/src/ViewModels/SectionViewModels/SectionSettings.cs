using System.Threading.Tasks;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.ViewModels.Constants;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The settings that the sections write by: an option as the program's settings read it (071's reader), else its
/// default.
/// </summary>
public static class SectionSettings
{
    public static async Task<bool> IsOnAsync(SettingsOptionType option) =>
        GlobalContainer.MainVm?.SettingsVM is ISettingsReader reader
            ? await reader.IsSettingOptionRequiredAsync(option)
            : DefaultSettings.DefaultFlags.TryGetValue(option, out var isOn) && isOn;
}

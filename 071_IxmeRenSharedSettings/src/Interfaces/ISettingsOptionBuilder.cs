/*
 * Contract for factories that turn a SettingsOptionType into a SettingsOption subtype; isSelected
 * is optional and minLicense defaults to Trial.
 */
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.Shared.Settings.Interfaces
{
    public interface ISettingsOptionBuilder<T> where T : SettingsOption
    {
        T BuildSettingsOption(SettingsOptionType settingsOptionType, bool? isSelected = null, IxmeRenLicense minLicense = IxmeRenLicense.Trial);
    }
}

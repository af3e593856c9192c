/*
 * Async write side of settings: sets one option's boolean value by its type.
 */
using System.Threading.Tasks;
using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.Shared.Settings.Interfaces
{
    public interface ISettingsUpdater
    {
        Task SetSettingOptionValueAsync(SettingsOptionType optionType, bool newValue);
    }
}

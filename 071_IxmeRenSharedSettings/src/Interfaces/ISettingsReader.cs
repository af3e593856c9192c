/*
 * Async read side of settings: fetch every option keyed by its type, or ask whether one option is
 * required.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.Shared.Settings.Interfaces
{
    public interface ISettingsReader
    {
        Task<IDictionary<SettingsOptionType, SettingsOption>> GetAllSettingsAsync();
        Task<bool> IsSettingOptionRequiredAsync(SettingsOptionType optionType);
    }
}

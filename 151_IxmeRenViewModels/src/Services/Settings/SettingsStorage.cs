using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.ViewModels.Services.Settings.Models;
using Newtonsoft.Json;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// The settings kept in a file (the program's is Paths.Settings): 071's reader and updater over it. An option
/// that the file doesn't hold reads as its default (DefaultSettings; off where it has none).
/// </summary>
public class SettingsStorage : ISettingsReader, ISettingsUpdater
{
    private readonly string _path;
    private readonly object _writing = new();

    /// <summary>
    /// Reads the file; with no file (or none given) the settings are the defaults.
    /// </summary>
    public SettingsStorage(string path)
    {
        _path = path;
        Settings = Read(path) ?? new SavedSettings();
    }

    public SavedSettings Settings { get; private set; }

    /// <summary>
    /// Reads the file again.
    /// </summary>
    public void Reload() => Settings = Read(_path) ?? new SavedSettings();

    /// <summary>
    /// The settings that a file holds; null when it is missing or holds no settings.
    /// </summary>
    public static SavedSettings Read(string path)
    {
        try
        {
            return File.Exists(path) ? DataReadWriter.Load<SavedSettings>(path) : null;
        }
        catch (Exception exception) when (exception is IOException or JsonException or UnauthorizedAccessException)
        {
            IxmeRenLogger.Logger.LogException(exception, $"Settings not read from {path}");
            return null;
        }
    }

    public Task<IDictionary<SettingsOptionType, SettingsOption>> GetAllSettingsAsync() =>
        Task.FromResult<IDictionary<SettingsOptionType, SettingsOption>>(Settings.Options.GroupBy(x => x.Type)
            .ToDictionary(x => x.Key, x => x.Last()));

    public Task<bool> IsSettingOptionRequiredAsync(SettingsOptionType optionType) =>
        Task.FromResult(IsSettingOptionRequired(optionType));

    public bool IsSettingOptionRequired(SettingsOptionType optionType) =>
        Settings.Options.LastOrDefault(x => x.Type == optionType)?.IsSelected
        ?? (DefaultSettings.DefaultFlags.TryGetValue(optionType, out var value) && value);

    /// <summary>
    /// Keeps the option's state and writes the file when it changed.
    /// </summary>
    public Task SetSettingOptionValueAsync(SettingsOptionType optionType, bool newValue)
    {
        var option = Settings.Options.LastOrDefault(x => x.Type == optionType);
        if (option?.IsSelected == newValue)
        {
            return Task.CompletedTask;
        }

        if (option == null)
        {
            Settings.Options.Add(new SettingsOption(optionType,
                DefaultSettings.DefaultFlags.TryGetValue(optionType, out var value) && value, newValue, null, null,
                IxmeRenLicense.Trial));
        }
        else
        {
            option.IsSelected = newValue;
        }

        return SaveAsync();
    }

    public Task SaveAsync() => Task.Run(() =>
    {
        lock (_writing)
        {
            DataReadWriter.Save(_path, Settings);
        }
    });
}

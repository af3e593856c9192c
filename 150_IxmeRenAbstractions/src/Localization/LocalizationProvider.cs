using System.Collections.Generic;
using System.Text.Json;
using IxmeRen.Abstractions.Enum;

namespace IxmeRen.Abstractions.Localization;

/// <summary>
/// The program's strings in the selected language. Each language is a JSON file of "Group.Key": "text"
/// (Localization/Languages/{Language}.json, embedded); a key that a language lacks is read in English.
/// </summary>
public static class LocalizationProvider
{
    private static readonly Dictionary<string, string> English = Load(LanguageEnum.English);
    private static Dictionary<string, string> _strings = English;
    private static LanguageEnum _selectedLanguage = LanguageEnum.English;

    public static LocalizedStrings Localization { get; } = new();

    public static CurrentLocalizationGroup CurrentLocalization => Localization.CurrentLocalization;

    /// <summary>
    /// Setting it switches the strings and tells the bound views that they changed.
    /// </summary>
    public static LanguageEnum SelectedLanguage
    {
        get => _selectedLanguage;
        set
        {
            if (value == _selectedLanguage)
                return;

            _strings = value == LanguageEnum.English ? English : Load(value);
            _selectedLanguage = value;
            Localization.OnLanguageChanged();
        }
    }

    /// <summary>
    /// The text of a key in the selected language, else in English.
    /// </summary>
    internal static string GetString(string key) =>
        _strings.TryGetValue(key, out var text) ? text : English.GetValueOrDefault(key);

    private static Dictionary<string, string> Load(LanguageEnum language)
    {
        using var stream = typeof(LocalizationProvider).Assembly
            .GetManifestResourceStream($"IxmeRen.Localization.{language}.json");

        return stream == null
            ? new Dictionary<string, string>()
            : JsonSerializer.Deserialize<Dictionary<string, string>>(stream);
    }
}

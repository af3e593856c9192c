/*
 * Builds the display name of a language from two localized strings: the language's own name for
 * itself and its name in the current localization. Both strings are looked up each time a value is
 * converted, so the text follows the localization active at that moment. The two are merged into a
 * single label, or only one is shown when they match.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Enum;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Converters;

public class LanguageLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Values that are not LanguageEnum are returned unchanged rather than as UnsetValue.
        if (value is not LanguageEnum languageEnum)
            return value;

        // Each arm yields a (native, translated) pair. The fallback uses the enum name for both,
        // so an unlisted language shows its enum name only once.
        var (nativeLanguageName, translatedLanguageName) = languageEnum switch
        {
            LanguageEnum.English => (LocalizationProvider.CurrentLocalization.NativeEnglishLanguage,
                LocalizationProvider.CurrentLocalization.EnglishLanguage),
            LanguageEnum.Ukrainian => (LocalizationProvider.CurrentLocalization.NativeUkrainianLanguage,
                LocalizationProvider.CurrentLocalization.UkrainianLanguage),
            LanguageEnum.German => (LocalizationProvider.CurrentLocalization.NativeGermanLanguage,
                LocalizationProvider.CurrentLocalization.GermanLanguage),
            LanguageEnum.French => (LocalizationProvider.CurrentLocalization.NativeFrenchLanguage,
                LocalizationProvider.CurrentLocalization.FrenchLanguage),
            LanguageEnum.Russian => (LocalizationProvider.CurrentLocalization.NativeRussianLanguage,
                LocalizationProvider.CurrentLocalization.RussianLanguage),
            LanguageEnum.Italian => (LocalizationProvider.CurrentLocalization.NativeItalianLanguage,
                LocalizationProvider.CurrentLocalization.ItalianLanguage),
            LanguageEnum.Portuguese => (LocalizationProvider.CurrentLocalization.NativePortugueseLanguage,
                LocalizationProvider.CurrentLocalization.PortugueseLanguage),
            LanguageEnum.Dutch => (LocalizationProvider.CurrentLocalization.NativeDutchLanguage,
                LocalizationProvider.CurrentLocalization.DutchLanguage),
            LanguageEnum.Spanish => (LocalizationProvider.CurrentLocalization.NativeSpanishLanguage,
                LocalizationProvider.CurrentLocalization.SpanishLanguage),
            
            _ => (languageEnum.ToString(), languageEnum.ToString())
        };

        // If native is "X" and translated is "Y", the result is "X (Y)". When the two are equal,
        // for example when the current localization is that language itself, only one copy is
        // shown.
        return nativeLanguageName == translatedLanguageName
            ? translatedLanguageName
            : $"{nativeLanguageName} ({translatedLanguageName})";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

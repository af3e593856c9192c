/*
 * Localizes the two kinds of smart-playlist logic enums, the rule-matching mode and the per-rule
 * filter mode, through one converter so that both can share a single binding resource. Each value
 * is tested against the two types in turn.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class LogicRuleLocalizationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A matching rule (all rules versus any rule) is tested first. Unlisted members fall back
        // to their enum name.
        if (value is LogicMatchingRule matchingRule)
        {
            return matchingRule switch
            {
                LogicMatchingRule.AllRules => LocalizationProvider.CurrentLocalization.AllRules,
                LogicMatchingRule.AnyRule => LocalizationProvider.CurrentLocalization.AnyRule,
                _ => matchingRule.ToString()
            };
        }

        // Filter modes map to their localized verbs, such as "is" or "contains", with the enum
        // name as the fallback.
        if (value is LogicFilterMode filterMode)
        {
            return filterMode switch
            {
                LogicFilterMode.Is => LocalizationProvider.CurrentLocalization.IsRule,
                LogicFilterMode.IsNot => LocalizationProvider.CurrentLocalization.IsNotRule,
                LogicFilterMode.Contains => LocalizationProvider.CurrentLocalization.ContainsRule,
                LogicFilterMode.NotContains => LocalizationProvider.CurrentLocalization.NotContainsRule,
                LogicFilterMode.StartsWith => LocalizationProvider.CurrentLocalization.StartsWithRule,
                LogicFilterMode.EndsWith => LocalizationProvider.CurrentLocalization.EndsWithRule,
                _ => filterMode.ToString()
            };
        }

        // Any other value is shown through its own ToString, and null stays null.
        return value?.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}

using System.Text.Json;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Data;
using IxmeRen.Abstractions.Enum;
using IxmeRen.Abstractions.Localization;
using Xunit;

namespace IxmeRen.Tests.Localization;

public class LocalizationTests
{
    private static readonly string Root = FindRoot();

    [Fact]
    public void SelectingALanguageSwitchesBoundGroupedAndIndexerKeys()
    {
        var grouped = Bind("Strings.TrialModeDescription");
        var indexed = Bind("[RawLocalizedValues][Application_Continue]");
        var groupIndexed = Bind("Current[Share]");
        var english = (grouped.Text, indexed.Text, groupIndexed.Text);

        try
        {
            LocalizationProvider.SelectedLanguage = LanguageEnum.German;

            var german = Strings("German");
            Assert.Equal(german["Strings.TrialModeDescription"], grouped.Text);
            Assert.Equal(german["RawLocalizedValues.Application_Continue"], indexed.Text);
            Assert.Equal(german["Current.Share"], groupIndexed.Text);
        }
        finally
        {
            LocalizationProvider.SelectedLanguage = LanguageEnum.English;
        }

        Assert.Equal(english, (grouped.Text, indexed.Text, groupIndexed.Text));
    }

    [Fact]
    public void AKeyThatALanguageLacksIsReadInEnglish()
    {
        Assert.DoesNotContain("CurrentLocalization.NativeGermanLanguage", Strings("Ukrainian").Keys);

        try
        {
            LocalizationProvider.SelectedLanguage = LanguageEnum.Ukrainian;

            Assert.Equal("Deutsch", LocalizationProvider.CurrentLocalization.NativeGermanLanguage);
            Assert.Equal(Strings("Ukrainian")["CurrentLocalization.GermanLanguage"],
                LocalizationProvider.CurrentLocalization.GermanLanguage);
        }
        finally
        {
            LocalizationProvider.SelectedLanguage = LanguageEnum.English;
        }
    }

    [Fact]
    public void EveryKeyThatTheViewsAndTheCodeReadHasEnglishText()
    {
        var paths = UsedPaths().ToList();
        Assert.True(paths.Count > 600, $"only {paths.Count} keys found");

        var empty = paths.Where(path => string.IsNullOrWhiteSpace(Bind(path).Text)).ToList();
        Assert.Empty(empty);
    }

    /// <summary>
    /// The binding paths read from LocalizationProvider.Localization: in .axaml, bindings whose source is it;
    /// in .cs, LocalizationProvider.CurrentLocalization.X, string bindings with it as source, and
    /// MainView's Localized("X") (read as "Resources.X").
    /// </summary>
    private static IEnumerable<string> UsedPaths()
    {
        var valid = new Regex(@"^(\w+|\[[^\]]+\])(\.?(\w+|\[[^\]]+\]))*$");
        var files = Directory.EnumerateFiles(Root, "*.*", SearchOption.AllDirectories)
            .Where(file => !file.Contains($"{Path.DirectorySeparatorChar}tests{Path.DirectorySeparatorChar}")
                           && !file.Contains($"{Path.DirectorySeparatorChar}obj{Path.DirectorySeparatorChar}")
                           && !file.Contains($"{Path.DirectorySeparatorChar}bin{Path.DirectorySeparatorChar}"));
        var paths = new List<string>();

        foreach (var file in files)
        {
            if (file.EndsWith(".axaml"))
            {
                var text = File.ReadAllText(file);
                foreach (Match markup in Regex.Matches(text, @"\{(?:Compiled|Reflection)?Binding\b((?:[^{}]|\{[^{}]*\})*)\}"))
                {
                    if (!markup.Value.Contains("LocalizationProvider.Localization}"))
                        continue;
                    var args = Regex.Split(markup.Groups[1].Value, @",(?![^{]*\})").Select(arg => arg.Trim()).ToList();
                    var path = args.Select(arg => Regex.Match(arg, @"^Path\s*=\s*(.+)$")).FirstOrDefault(m => m.Success)?.Groups[1].Value
                               ?? (Regex.IsMatch(args[0], @"^\w+\s*=") ? null : args[0]);
                    paths.Add(path?.Trim());
                }
                foreach (Match element in Regex.Matches(text, @"<(?:Compiled|Reflection)?Binding\b[^>]*LocalizationProvider\.Localization[^>]*>"))
                    paths.Add(Regex.Match(element.Value, "Path=\"([^\"]*)\"").Groups[1].Value);
                paths.AddRange(Regex.Matches(text, @"\{x:Static \w+:LocalizationProvider\.Localization\.(\w+)\}").Select(m => m.Groups[1].Value));
            }
            else if (file.EndsWith(".cs"))
            {
                var text = File.ReadAllText(file);
                paths.AddRange(Regex.Matches(text, @"LocalizationProvider\.CurrentLocalization\.(\w+)").Select(m => "CurrentLocalization." + m.Groups[1].Value));
                paths.AddRange(Regex.Matches(text, @"Binding\(""([^""]+)""\)\s*\{\s*Source\s*=\s*LocalizationProvider\.Localization").Select(m => m.Groups[1].Value));
                if (text.Contains("new($\"Resources.{key}\") { Source = LocalizationProvider.Localization }"))
                    paths.AddRange(Regex.Matches(text, @"\bLocalized\(""(\w+)""\)").Select(m => "Resources." + m.Groups[1].Value));
            }
        }

        return paths.Where(path => path != null && valid.IsMatch(path)).Distinct();
    }

    private static Target Bind(string path)
    {
        var target = new Target();
        target.Bind(Target.TextProperty, new Binding(path) { Source = LocalizationProvider.Localization });
        return target;
    }

    private static Dictionary<string, string> Strings(string language) =>
        JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(
            Path.Combine(Root, "150_IxmeRenAbstractions", "src", "Localization", "Languages", language + ".json")));

    private static string FindRoot()
    {
        var directory = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(directory.FullName, "IxmeRen.csproj")))
            directory = directory.Parent;
        return directory.FullName;
    }

    private class Target : AvaloniaObject
    {
        public static readonly StyledProperty<string> TextProperty = AvaloniaProperty.Register<Target, string>(nameof(Text));

        public string Text => GetValue(TextProperty);
    }
}

using System.Windows.Input;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.ReactiveUI;
using Avalonia.Themes.Fluent;
using ReactiveUI;
using Xunit;
using Xunit.Abstractions;

[assembly: AvaloniaTestApplication(typeof(IxmeRen.Tests.Views.TestApp))]
// The headless session binds Avalonia's UI thread to its own thread; tests elsewhere that make Avalonia objects on
// their own threads (the localization tests) run before it starts, one collection after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("IxmeRen.Tests.Views.ViewsLastOrderer", "IxmeRen.Tests")]

namespace IxmeRen.Tests.Views;

/// <summary>
/// The application the view tests run in, on ReactiveUI as Program starts the program: the Fluent theme, the program's light theme resources, the general platform
/// resources and the common styles, and a "Navigation" resource whose MainPage.NavigateBack the back buttons bind to.
/// </summary>
public class TestApp : Application
{
    private static readonly Uri BaseUri = new("avares://IxmeRen/");

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<TestApp>()
        .UseSkia()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false })
        .UseReactiveUI();

    public override void Initialize()
    {
        Styles.Add(new FluentTheme());
        Styles.Add(new StyleInclude(BaseUri) { Source = new Uri("avares://IxmeRen/Styles/CommonStyles.axaml") });
        Resources.MergedDictionaries.Add(new ResourceInclude(BaseUri) { Source = new Uri("avares://IxmeRen/Styles/Themes/Light.axaml") });
        Resources.MergedDictionaries.Add(new ResourceInclude(BaseUri)
        {
            Source = new Uri("avares://IxmeRen/Styles/PlatformSpecificStyles/General/GeneralSpecificStyles.axaml")
        });
        Resources["Navigation"] = new TestNavigation();
    }

    public class TestNavigation
    {
        public TestMainPage MainPage { get; } = new();
    }

    public class TestMainPage
    {
        public ICommand NavigateBack { get; } = ReactiveCommand.Create(() => { });
    }
}

/// <summary>Runs the view tests' collections after all others.</summary>
public class ViewsLastOrderer : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
        testCollections.OrderBy(collection => collection.DisplayName.Contains(".Tests.Views.") ? 1 : 0);
}

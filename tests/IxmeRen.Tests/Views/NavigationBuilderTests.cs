using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Logging;
using System.Reactive;
using System.Windows.Input;
using Avalonia.Threading;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.Services.CommandBuilders.ShareActionViewModels;
using ReactiveUI;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;
using IxmeRen.Views.Views;
using Xunit;

namespace IxmeRen.Tests.Views;

public class NavigationBuilderTests
{
    /// <summary>
    /// Builds both navigation levels as the start does, then opens every page and window that NavigationBuilder
    /// registers, by its key: each shows the view of its registration with the view model handed in there, and no view
    /// logs a binding error.
    /// </summary>
    [AvaloniaFact]
    public async Task EveryRegisteredViewOpensWithItsViewModelWithoutBindingErrors()
    {
        IxmeRenLogin.AppLocalFolder = Directory.CreateTempSubdirectory("ixmeren-nav").FullName;
        AsyncImage.ImageCache ??= new ConcurrentDictionary<string, WeakReference<string>>();
        var resources = Application.Current!.Resources;
        var navigationResource = resources["Navigation"];
        var sink = new ViewsTests.ErrorSink();
        var previousSink = Logger.Sink;
        var mainWindow = new MainWindow();
        try
        {
            mainWindow.Show();
            GlobalContainer.Initialize();
            var topManager = NavigationBuilder.StartInitializeTopLevelNavigation(mainWindow);
            GlobalContainer.MainVm = await new MainViewModelBuilder().BuildMainViewModel();
            NavigationBuilder.FinishInitializeTopLevelNavigation(topManager, mainWindow);
            resources["AuthenticationVm"] = GlobalContainer.AuthenticationVm;
            resources["Localization"] = LocalizationProvider.Localization;
            resources["MainVm"] = GlobalContainer.MainVm;
            resources["Navigation"] = GlobalContainer.NavigationContainer;
            mainWindow.DataContext = GlobalContainer.MainVm;
            Logger.Sink = sink;

            var top = GlobalContainer.NavigationContainer;
            top.Navigate("Main");
            Assert.NotNull(top.MainPage);
            var registrations = Registrations();
            Assert.True(registrations.Count > 100);
            // The main view's pages first: the top level's pages take the main view's place.
            foreach (var (viewName, key, dataContextPath) in registrations.OrderBy(r => IsTopLevel(r.View)))
            {
                var manager = IsTopLevel(viewName) ? top.NavigationManager : top.MainPage.NavigationManager;
                sink.Current = $"{key} ({viewName})";
                try
                {
                    // The program opens these keys with what their caller hands in, not with the registration's
                    // mainVm: the tracks' keys with the tab of tracks that the user opened in a service (the view reads
                    // the tab's Service, the side bar its ShellData), the share dialog with the share command that opens it, the web sign-in
                    // page with the service's sign-in.
                    object? handedIn = key switch
                    {
                        "TracksControl" or "Tracks" or "YouTubeTracks" or "PlexTracks" or "SonosTracks" =>
                            new ChartTracksTabViewModel("Top 50") { Service = new ServiceInfo { Name = "Spotify" } },
                        "ShareOnDialog" => new TestShareCommand(),
                        "WebViewLoginPage" => new WebPageLoginViewModel("Deezer", "http://127.0.0.1:9/login", "http://127.0.0.1:9/done",
                            _ => Task.CompletedTask),
                        _ => null
                    };
                    var view = (Control)(handedIn != null ? top.MainPage.Navigate(key, handedIn) : manager.Navigate(key));
                    Assert.Equal(viewName, view.GetType().Name);
                    if (handedIn != null)
                        Assert.Same(handedIn, view.DataContext);
                    else if (dataContextPath != null)
                        Assert.Same(Evaluate(dataContextPath), view.DataContext);
                    mainWindow.CaptureRenderedFrame();
                    if (view is Window window)
                    {
                        window.CaptureRenderedFrame();
                        window.Close();
                    }
                }
                catch (Exception exception)
                {
                    sink.Errors.Add($"{sink.Current}: {exception.GetType().Name}: {exception.Message}");
                }

                Dispatcher.UIThread.RunJobs();
            }
        }
        finally
        {
            Logger.Sink = previousSink;
            resources["Navigation"] = navigationResource;
            mainWindow.Close();
        }

        Assert.True(sink.Errors.Count == 0, string.Join("\n", sink.Errors));
    }

    private static bool IsTopLevel(string viewName) =>
        viewName is "MainView" or "SignInWindow" or "SignInPage" or "DiscountWindow" or "WelcomeGifPage";

    /// <summary>The registrations written in NavigationBuilder: the view's name, its key and its view model's path.</summary>
    private static List<(string View, string Key, string DataContext)> Registrations()
    {
        var source = File.ReadAllText(Path.Combine(ViewsTests.Root(), "095_IxmeRenViews", "src", "Helpers", "NavigationBuilder.cs"));
        return Regex.Matches(source, @"Register<(?:[\w.]+\.)?(\w+)>\(""([^""]+)""(?:, ([\w.]+))?\)")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Success ? m.Groups[3].Value : null))
            .ToList();
    }

    /// <summary>The value of a path such as "mainVm.ContactSupportVM.FaqViewModel" or "GlobalContainer.DiscountVm".</summary>
    private static object? Evaluate(string path)
    {
        var parts = path.Split('.');
        object? value = parts[0] == "mainVm" ? GlobalContainer.MainVm : null;
        var rest = parts.Skip(1);
        if (parts[0] == "GlobalContainer")
        {
            value = typeof(GlobalContainer).GetProperty(parts[1])!.GetValue(null);
            rest = parts.Skip(2);
        }

        foreach (var name in rest)
            value = value!.GetType().GetProperty(name)!.GetValue(value);
        return value;
    }

    private class TestShareCommand : IShareCommand
    {
        public string Link => "https://127.0.0.1/playlist/1";

        public IEnumerable<IShareActionViewModelBase> ShareActions { get; } = new List<IShareActionViewModelBase>();

        public ICommand ShareCommand { get; } = ReactiveCommand.Create<IShareActionViewModelBase>(_ => { });

        public ICommand CopyCommand { get; } = ReactiveCommand.Create(() => { });

        public ICommand CancelCommand { get; } = ReactiveCommand.Create(() => { });

        public Interaction<Unit, Unit> CloseDialog { get; } = new();
    }
}

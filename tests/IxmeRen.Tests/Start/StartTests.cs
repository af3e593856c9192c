using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.Threading;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.Views;
using IxmeRen.Views.Resources;
using IxmeRen.Views.Views;
using Xunit;

// Runs with the view tests (after the others), as it uses the headless platform.
namespace IxmeRen.Tests.Views.Start;

/// <summary>
/// The program's start: App's steps from its folder to the sign-in page, the licence check at sign-in, the main view
/// model's build, the theme switch. The program's folder is a temp folder (App puts it under XDG_DATA_HOME); the
/// licence server is the stand-in on 127.0.0.1, or an address on 127.0.0.1 where nothing listens. The headless
/// TestApp is the running application, so App's steps are called on an App of the test's own.
/// </summary>
public class StartTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-start").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public StartTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    /// <summary>
    /// App.Initialize: the program's folder and files, the language, the theme's handler and App.axaml.
    /// </summary>
    private App InitializeApp()
    {
        var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _folder);
        var app = new App();
        app.Initialize();
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        return app;
    }

    private static object Call(App app, string method, params object[] arguments) =>
        typeof(App).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)!
            .Invoke(app, arguments);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(IxmeRenConfig.LicenseServerVariable, null);
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    [AvaloniaFact]
    public async Task WithoutAKeyTheStartEndsOnTheSignInPage()
    {
        var app = InitializeApp();
        var window = new MainWindow();
        window.Show();

        await (Task)Call(app, "InitializeGlobalEnvironment", window);
        Call(app, "SetResources");
        Call(app, "CheckLicenseKey");
        Dispatcher.UIThread.RunJobs();

        Assert.Equal(Path.Combine(_folder, "IxmeRen"), IxmeRenLogin.AppLocalFolder);
        Assert.True(File.Exists(Paths.LicenseKey));
        Assert.Same(GlobalContainer.MainVm, window.DataContext);
        var page = Assert.IsType<SignInPage>(window.FindControl<ContentControl>("RootFrame")!.Content);
        Assert.Same(GlobalContainer.AuthenticationVm, page.DataContext);
        Assert.True(IxmeRenLogin.LicenseInfo.IsNoLicense);
        window.Close();
    }

    [AvaloniaFact]
    public void PickingAThemeReplacesTheThemesResources()
    {
        InitializeApp();
        var resources = Application.Current!.Resources;
        Color PanelColor() => ((ISolidColorBrush)Application.Current.FindResource("AutoSyncAddAutoSyncPanelBackgroundColor")!).Color;
        var light = PanelColor();

        SettingsViewModel.SelectedTheme = SettingsViewModel.SupportedThemes[1];
        Dispatcher.UIThread.RunJobs();
        var dark = PanelColor();
        SettingsViewModel.SelectedTheme = SettingsViewModel.SupportedThemes[0];
        Dispatcher.UIThread.RunJobs();

        Assert.NotEqual(light, dark);
        Assert.Equal(light, PanelColor());
        var theme = Assert.Single(resources.MergedDictionaries.OfType<GroupedResourceInclude>());
        Assert.Equal(SettingsViewModel.SupportedThemes[0].Path, theme.Source!.ToString());
        resources.MergedDictionaries.Remove(theme);
    }

    [AvaloniaTheory]
    [InlineData(null, "IncorrectCredentials")]
    [InlineData("http://127.0.0.1:9/", "FailedResponseMessage")]
    public void SignInWithAnEmailAndAKeyIsRefused(string server, string message)
    {
        Environment.SetEnvironmentVariable(IxmeRenConfig.LicenseServerVariable, server);
        var signIn = new SignInPageViewModel();
        signIn.Input.Email = "user@example.com";
        signIn.Input.LicenseKey = "ABCD-EFGH-1234";

        signIn.SignInCommand.Execute().Subscribe();

        Assert.Equal(LocalizationProvider.CurrentLocalization[message], signIn.ErrorMessage);
        Assert.True(IxmeRenLogin.LicenseInfo.IsNoLicense);
        Assert.False(File.Exists(Paths.LicenseKey));
        Assert.False(File.Exists(Paths.UserEmail));
    }

    [AvaloniaFact]
    public async Task TheBuilderBuildsTheMainViewModelReportingProgressUpToItsEnd()
    {
        var progress = new List<double>();

        var main = await new MainViewModelBuilder().BuildMainViewModel(p => progress.Add(p.Percentage));

        Assert.NotNull(main.SettingsVM);
        Assert.NotNull(main.StartVM);
        Assert.NotNull(main.ContactSupportVM);
        Assert.NotNull(main.AutoSyncVM);
        Assert.NotNull(main.TransferVm);
        Assert.Equal(progress.OrderBy(x => x), progress);
        Assert.Equal(80, progress.Last());
    }
}

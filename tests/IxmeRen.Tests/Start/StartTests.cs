using Avalonia.Headless.XUnit;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Progress;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Builders;
using Xunit;

// Runs with the view tests (after the others), as it uses the headless platform.
namespace IxmeRen.Tests.Views.Start;

/// <summary>
/// The program's start: the licence check at sign-in, the main view model's build. The program's folder is a temp
/// folder; the licence server is the stand-in on 127.0.0.1, or an address on 127.0.0.1 where nothing listens.
/// </summary>
public class StartTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-start").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public StartTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(IxmeRenConfig.LicenseServerVariable, null);
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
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

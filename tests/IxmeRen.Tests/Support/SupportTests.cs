/*
 * Covers the update check, sending a support letter and the support FAQ's search. The update test
 * writes a version file, serves it through a local update server on a free loopback port, and
 * points Updater at that address through an environment variable. The letter test sends through a
 * local mail server that writes each received letter as a file into a folder, which the test then
 * reads. The constructor points IxmeRenLogin.AppLocalFolder at a temp folder; Dispose restores it,
 * deletes the folder and clears the update address variable.
 */
using System.Net;
using System.Reactive.Linq;
using System.Net.Sockets;
using Avalonia.Headless.XUnit;
using IxmeRen.AppEnvironment;
using IxmeRen.AppEnvironment.Helper;
using IxmeRen.MailServer;
using IxmeRen.SettingsProviders.Models;
using IxmeRen.UpdateServer;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Services.Updates;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using Xunit;

// Runs with the view tests (after the others), as the letter's confirmation uses the headless platform.
namespace IxmeRen.Tests.Views.Support;

/// <summary>
/// The update check against the update server's stand-in, a support letter through the mail server's stand-in, and
/// the support FAQ's search. The program's folder and the stand-ins' files are in a temp folder.
/// </summary>
public class SupportTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-support").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public SupportTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        // Environment variables are process-wide, so without clearing this, later tests would use
        // an address where nothing listens anymore.
        Environment.SetEnvironmentVariable(UpdateServerAddress.AddressVariable, null);
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    private static int FreePort()
    {
        // Port 0 lets the OS choose a free port; the listener is stopped so the update server can
        // bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// A different version means an update is available; the same version, even followed by a
    /// newline, means none, so the check has to ignore surrounding whitespace in the server's text.
    /// </summary>
    [Theory]
    [InlineData("99.0.0", true)]
    [InlineData(IxmeRenEnvironment.AppVersion, false)]
    [InlineData(IxmeRenEnvironment.AppVersion + "\n", false)]
    public async Task AnUpdateIsAvailableWhenTheServerHasAnotherVersion(string serverVersion, bool isUpdateAvailable)
    {
        var version = Path.Combine(_folder, "version.txt");
        await File.WriteAllTextAsync(version, serverVersion);
        var address = $"http://127.0.0.1:{FreePort()}/";
        using var server = new UpdateServerStandIn(address, version, Path.Combine(_folder, "changes.json"),
            Path.Combine(_folder, Updater.InstallerFileName));
        Environment.SetEnvironmentVariable(UpdateServerAddress.AddressVariable, address);
        // Starts at the opposite of the expected value, so the assert proves that
        // CheckForUpdateAsync set it.
        var updater = new Updater { IsUpdateAvailable = !isUpdateAvailable };

        await updater.CheckForUpdateAsync();

        Assert.Equal(isUpdateAvailable, updater.IsUpdateAvailable);
    }

    [AvaloniaFact]
    public async Task ASupportLetterWithTheLogFileReachesTheMailServer()
    {
        var letters = Path.Combine(_folder, "letters");
        // Port 0 lets the server pick its port; its Port property supplies the chosen one for
        // ClientHost below.
        using var server = new MailServerStandIn(IPAddress.Loopback, 0, letters);
        // The log file is written into the program folder, where AttachLogFile is expected to find
        // it.
        await File.WriteAllTextAsync(Path.Combine(_folder, "IxmeRen.log"), "2024-01-01 [INF] Main window shown");
        var support = new ContactSupportViewModel(new MailSettings
        {
            SenderEmail = "app@ixmeren.example", SupportEmail = "support@ixmeren.example",
            ClientHost = $"localhost:{server.Port}"
        });
        support.EmailAddress = "user@example.com";
        support.SelectedSubject = support.Subjects[0];
        // Subscribe runs the command; attaching a file by itself doesn't make the letter sendable.
        support.AttachLogFile.Execute().Subscribe();

        // Address, subject and attachment are set but the text is empty, so sending stays disabled
        // until RawLetter is filled.
        Assert.False(support.CanSendLetter);
        support.RawLetter = "My playlist was not transferred.";
        Assert.True(support.CanSendLetter);
        await support.SendLetter.Execute();

        // Exactly one file means exactly one letter reached the server; its headers, body and
        // attachment name are checked below.
        var letter = await File.ReadAllTextAsync(Assert.Single(Directory.GetFiles(letters)));
        Assert.Contains("To: support@ixmeren.example", letter);
        Assert.Contains("Reply-To: user@example.com", letter);
        Assert.Contains("Subject: " + support.Subjects[0].Title, letter);
        Assert.Contains("My playlist was not transferred.", letter);
        Assert.Contains("filename=IxmeRen.log", letter);
        // After a successful send, the form's text and its attachments are cleared.
        Assert.Empty(support.RawLetter);
        Assert.Empty(support.AttachedFiles);
    }

    [Fact]
    public void TheFaqsSearchKeepsTheQuestionsThatHoldItsText()
    {
        var faq = new ContactSupportViewModel().FaqViewModel;
        var all = faq.FaqItems.Count;

        // Upper case and surrounding spaces are ignored: the padded upper-case query still finds a
        // single item.
        faq.SearchText = " LOG FILE ";
        var found = Assert.Single(faq.FaqItems);
        // Clearing the search brings the full list back, checked below against the count taken
        // beforehand.
        faq.SearchText = string.Empty;

        Assert.Equal("FindLogFilePage", found.PageKey);
        Assert.True(all > 20);
        Assert.Equal(all, faq.FaqItems.Count);
    }
}

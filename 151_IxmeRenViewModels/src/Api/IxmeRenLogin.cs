using System;
using System.IO;
using IxmeRen.AppEnvironment;
using IxmeRen.LicenseServer;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using ReactiveUI;

namespace IxmeRen.ViewModels.Api;

/// <summary>
/// The user's licence: the key and e-mail kept in the program's folder, and what the licence server
/// says of the key (LicenseServerClient). At the default address the server's stand-in answers, and
/// it refuses every key: no key passes the check, and none is made here.
/// </summary>
public class IxmeRenLogin : ReactiveObject
{
    /// <summary>
    /// The program's folder; the start moves it to the user's local application data.
    /// </summary>
    public static string AppLocalFolder { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// The program's version, which the update check compares with the update server's.
    /// </summary>
    public static string AppVersion => IxmeRenEnvironment.AppVersion;

    public static string Key { get; private set; } = string.Empty;

    public static string Email { get; private set; } = string.Empty;

    public static LicenseInfo LicenseInfo { get; private set; } = new(IxmeRenLicense.NoLicense, string.Empty);

    public IxmeRenLogin(User user)
    {
        User = user;
    }

    public User User { get; }

    public string Version => AppVersion;

    public bool IsOsx => OperatingSystem.IsMacOS();

    /// <summary>
    /// The licence that the key gives, as the licence server answers; an empty key is no licence
    /// without asking.
    /// </summary>
    public static IxmeRenLicense CheckKey(string key) => CheckKey(Email, key, out _);

    private static IxmeRenLicense CheckKey(string email, string key, out LicenseServerAnswer answer)
    {
        answer = LicenseServerAnswer.Refused;
        if (string.IsNullOrWhiteSpace(key))
        {
            return IxmeRenLicense.NoLicense;
        }

        var client = new LicenseServerClient();
        if (client.Address == IxmeRenConfig.LicenseServer)
        {
            LicenseServerStandIn.Start(client.Address);
        }

        answer = client.Check(email, key);
        return IxmeRenLicense.NoLicense;
    }

    public static void LoadLicenseKeyFromFile()
    {
        Key = ReadTrimmed(Paths.LicenseKey);
        LicenseInfo = new LicenseInfo(CheckKey(Key), Key);
    }

    public static void LoadUserEmailFromFile()
    {
        Email = ReadTrimmed(Paths.UserEmail);
    }

    /// <summary>
    /// Checks a key that the user entered and keeps it with the e-mail when it gives a licence;
    /// the answer tells a refusal from a server that wasn't reached.
    /// </summary>
    public static LicenseInfo ApplyKey(string email, string key, out LicenseServerAnswer answer)
    {
        var license = CheckKey(email, key, out answer);
        if (license == IxmeRenLicense.NoLicense)
        {
            return new LicenseInfo(license, key);
        }

        Key = key ?? string.Empty;
        Email = email ?? string.Empty;
        File.WriteAllText(Paths.LicenseKey, Key);
        File.WriteAllText(Paths.UserEmail, Email);
        LicenseInfo = new LicenseInfo(license, Key);
        return LicenseInfo;
    }

    /// <summary>
    /// Signs out: the key and e-mail are forgotten and their files emptied.
    /// </summary>
    public static void RemoveKey()
    {
        Key = string.Empty;
        Email = string.Empty;
        File.WriteAllText(Paths.LicenseKey, Key);
        File.WriteAllText(Paths.UserEmail, Email);
        LicenseInfo = new LicenseInfo(IxmeRenLicense.NoLicense, Key);
    }

    private static string ReadTrimmed(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
    }
}

using System;
using System.IO;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using ReactiveUI;

namespace IxmeRen.ViewModels.Api;

/// <summary>
/// The user's licence: the key and e-mail kept in the program's folder, and what the licence check
/// says of the key. The licence server can't be reached from here, so the check is a plain stand-in
/// that grants no licence: no key passes it, and none is made here.
/// </summary>
public class IxmeRenLogin : ReactiveObject
{
    /// <summary>
    /// The program's folder; the start moves it to the user's local application data.
    /// </summary>
    public static string AppLocalFolder { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

    public static string AppVersion { get; } =
        typeof(IxmeRenLogin).Assembly.GetName().Version?.ToString(3) ?? "1.0.0";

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

    public LicenseInfo UserLicenseInfo => LicenseInfo;

    /// <summary>
    /// The licence that the key gives. Stand-in for the licence server: no key is granted one.
    /// </summary>
    public static IxmeRenLicense CheckKey(string key)
    {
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
    /// Checks a key that the user entered and keeps it with the e-mail when it gives a licence.
    /// </summary>
    public static LicenseInfo ApplyKey(string email, string key)
    {
        var license = CheckKey(key);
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

    private static string ReadTrimmed(string path)
    {
        return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
    }
}

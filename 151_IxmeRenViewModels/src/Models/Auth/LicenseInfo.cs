using IxmeRen.Shared.Licensing.Enum;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.Auth;

/// <summary>
/// The licence of the user's key as the licence check found it.
/// </summary>
public class LicenseInfo : ReactiveObject
{
    private string _licenseKey;

    public LicenseInfo(IxmeRenLicense licenseType, string licenseKey)
    {
        LicenseType = licenseType;
        _licenseKey = licenseKey ?? string.Empty;
    }

    public IxmeRenLicense LicenseType { get; }

    /// <summary>
    /// The key as the user types it (the sign-in window edits it before it is checked).
    /// </summary>
    public string LicenseKey
    {
        get => _licenseKey;
        set => this.RaiseAndSetIfChanged(ref _licenseKey, value ?? string.Empty);
    }

    public bool IsFullLicense => LicenseType == IxmeRenLicense.Full;

    public bool IsTrial => LicenseType == IxmeRenLicense.Trial;

    public bool IsNoLicense => LicenseType == IxmeRenLicense.NoLicense;
}

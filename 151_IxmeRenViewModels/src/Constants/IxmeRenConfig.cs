namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// Addresses of the program's web pages and of its licence server.
/// </summary>
public static class IxmeRenConfig
{
    public const string SiteUrl = "https://ixmeren.example";
    public const string PremiumPage = SiteUrl + "/premium";
    public const string PremiumPageFromTrialUsage = PremiumPage + "?from=trial";
    public const string HelpPage = SiteUrl + "/help";
    public const string SupportCasesPage = SiteUrl + "/support/cases";
    public const string ChangelogPage = SiteUrl + "/changelog";
    public const string DiscordPage = SiteUrl + "/discord";
    public const string AffiliatePage = SiteUrl + "/affiliate";
    public const string DonatePage = SiteUrl + "/donate";

    /// <summary>
    /// The licence server's address when the environment variable LicenseServerVariable names none: this machine,
    /// where the licence server's stand-in answers.
    /// </summary>
    public const string LicenseServer = "http://127.0.0.1:48731/";
    public const string LicenseServerVariable = "IXMEREN_LICENSE_SERVER";
}

namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// Addresses of the program's web pages.
/// </summary>
public static class IxmeRenConfig
{
    public const string SiteUrl = "https://ixmeren.example";
    public const string PremiumPage = SiteUrl + "/premium";
    public const string PremiumPageFromTrialUsage = PremiumPage + "?from=trial";
    public const string HelpPage = SiteUrl + "/help";
    public const string FaqPage = SiteUrl + "/faq";
    public const string ChangelogPage = SiteUrl + "/changelog";
    public const string DiscordPage = SiteUrl + "/discord";
    public const string AffiliatePage = SiteUrl + "/affiliate";
}

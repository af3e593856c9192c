/*
 * Plain property bag that SettingsProvider fills from the embedded mail settings JSON resource.
 */
namespace IxmeRen.SettingsProviders.Models;

public class MailSettings {

    public string SenderEmail { get; set; }

    public string SenderEmailPassword { get; set; }

    public string SupportEmail { get; set; }

    public string ClientHost { get; set; }

}

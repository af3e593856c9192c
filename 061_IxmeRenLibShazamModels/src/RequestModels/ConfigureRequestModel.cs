/*
 * Builds a configuration payload where only inid comes from the caller and the rest is fixed in
 * the constructor.
 */
namespace IxmeRen.Lib.Shazam.Models.RequestModels;

public class ConfigureRequestModel
{
    /// <summary>
    /// Typed as object because an anonymous type is assigned, so its fields are reachable only
    /// through serialization or reflection.
    /// </summary>
    public object Application { get; }
    public string Country { get; }
    public object Device { get; }
    public string Inid { get; }
    public string Language { get; }
    public string Locale { get; }
    public string Platform { get; }

    public ConfigureRequestModel(string inid)
    {
        Application = new
        {
            userAgent = "SHAZAM",
            version = "9.37.0"
        };
        Device = new { mcc = "255", mnc = "03", model = "Lenovo_Lenovo A6010", os = new { name = "android", version = "5.0.2" }, screenDensity = "xhdpi" };
        Country = "ua";
        Inid = inid;
        Language = "en";
        Locale = "en_US";
        Platform = "ANDROID";
    }
}

/*
 * Holds five settable strings for an email request, with no JSON name attributes.
 */
namespace IxmeRen.Lib.Shazam.Models.RequestModels;

public class SendEmailRequestModel
{
    public string Callback { get; set; }
    public string Email { get; set; }
    public string Locale { get; set; }
    public string UserAgent { get; set; }
    public string Inid { get; set; }
}

/*
 * Carries the session values that Request sends: FullCookieString as the Cookie header, PageId as
 * the x-goog-pageid header, and the whole object as input to the Authorization value.
 */
using System.Net;

namespace IxmeRen.Lib.YouTube.Core.Models.Shared;

public class UserData
{
    public string?      AuthToken           { get; set; }
    public string?      SAPISID             { get; set; }
    public string?      SSID                { get; set; }
    public string?      APISID              { get; set; }
    public string?      HSID                { get; set; }
    public string?      SID                 { get; set; }
    public string?      PageId              { get; set; }
    public string?      DatasyncIdToken     { get; set; }
    public string?      FullCookieString    { get; set; }
    public string?      Email               { get; set; }
    /// <summary>
    /// Begins as an empty list rather than null.
    /// </summary>
    public List<Cookie> FullCookie          { get; set; } = new List<Cookie>();
}

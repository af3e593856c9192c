using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.ViewModels.Models.Auth;

/// <summary>
/// A service account as the sign-in forms give it: its credentials by key, and the name it is shown
/// by.
/// </summary>
public class AccountInfo
{
    public string DisplayName { get; set; } = string.Empty;

    public Dictionary<string, string> Credentials { get; set; } = new();

    /// <summary>
    /// Keeps one credential (for example AuthKeys.Ip).
    /// </summary>
    public void SaveCred(string key, string value)
    {
        Credentials[key] = value ?? string.Empty;
    }

    /// <summary>
    /// Keeps the public properties of a credentials object (login and password, server data) as
    /// credentials by property name.
    /// </summary>
    public void SaveCreds(object credentials)
    {
        if (credentials == null)
        {
            return;
        }

        var values = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(credentials));
        foreach (var (key, value) in values)
        {
            SaveCred(key, value?.ToString());
        }

        if (string.IsNullOrEmpty(DisplayName) && Credentials.TryGetValue(Constants.AuthKeys.Login, out var login))
        {
            DisplayName = login;
        }
    }
}

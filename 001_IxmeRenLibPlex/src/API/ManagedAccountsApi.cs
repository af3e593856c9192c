/*
 * Fetches the managed accounts under the signed-in user and switches into one of them to get its
 * profile, sending the current user's token with both calls. The account list arrives as XML and
 * is read with an XmlSerializer, while the switch call returns JSON that is deserialized into a
 * User.
 */
using System.IO;
using System.Xml.Serialization;
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.SectionModels;
using IxmeRen.Lib.Plex.Models.UserModels;
using IxmeRen.Lib.Plex.Request;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.Plex.API;

public class ManagedAccountsApi(UserContainer container) : ApiBase(container)
{
    public async Task<List<ManagedAccount>> GetManagedAccounts()
    {
        var parameters = new Dictionary<string, string> { { "X-Plex-Token", CurrentUser.AuthToken } };
        var result = await Request.Request.GetAsync(EndPoints.GetManagedUsers, parameters);

        var serializer = new XmlSerializer(typeof(ManagedAccountsMediaContainer));
        
        using var reader = new StringReader(result);
        
        return ((ManagedAccountsMediaContainer)serializer.Deserialize(reader)!).Accounts;
    }

    public async Task<User> GetManagedAccountUserProfile(ManagedAccount account)
    {
        var parameters = new Dictionary<string, string>()
        {
            { "X-Plex-Token", CurrentUser.AuthToken },
            { "X-Plex-Client-Identifier", EndPoints.Client }
        };

        // The account's Uuid fills the placeholder in the switch endpoint, and the client
        // identifier travels with the token.
        var result = await Request.Request.PostAsync(
            string.Format(EndPoints.SwitchManagedUser, account.Uuid), parameters);

        return JsonSerializer.Deserialize<User>(result);
    }
}

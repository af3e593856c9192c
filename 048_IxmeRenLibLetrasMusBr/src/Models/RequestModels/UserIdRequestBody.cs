/*
 * Builds the GraphQL body that asks for the signed-in viewer's user id; the client posts it after
 * adding the bearer token header, and playlist calls use the returned id.
 */
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels.AdditionalRequestModels;
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels.Base;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels;

internal class UserIdRequestBody : AuthRequestBodyBase
{
    public const string UserIdQuery = "\r\n    {\r\n        \"query\": \"query { viewer { userID } }\",\r\n        \"variables\": {}\r\n    }";
    /// <inheritdoc />
    public UserIdRequestBody() : base(Data.RequestQueries.UserIdQuery, new Variables()) {}
}

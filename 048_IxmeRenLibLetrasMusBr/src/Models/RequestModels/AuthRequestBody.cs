/*
 * Builds the sign-in GraphQL body from the auth mutation, with the email and password nested under
 * input to match the mutation's $input parameter, for the client to POST.
 */
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels.AdditionalRequestModels;
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels.Base;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels;

internal class AuthRequestBody : AuthRequestBodyBase
{
    /// <inheritdoc />
    public AuthRequestBody(string email, string password) :
        base(Data.RequestQueries.AuthQuery, new Variables()
        {
            Input = new Input()
            {
                Email = email,
                Password = password,
            }
        }) { }
}

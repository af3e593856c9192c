/*
 * GraphQL documents that request bodies place in their query field; the mutation's $input is
 * filled from the body's variables.
 */
namespace IxmeRen.Lib.LetrasMusBr.Data;

/// <summary>
/// Queries for requests
/// </summary>
internal class RequestQueries
{
    public const string AuthQuery = @"mutation($input: AuthInput!) { auth(input: $input) { token } }";
    public const string UserIdQuery = @"query { viewer { userID } }";
}

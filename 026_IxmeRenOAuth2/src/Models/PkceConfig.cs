/*
 * Carries a PKCE verifier, its derived challenge and a random state value, as built by
 * Pkce.GetPkceConfig.
 */
namespace IxmeRen.OAuth2.Models;

public class PkceConfig {
    public string Verifier { get; init; }
    public string Challenge { get; init; }
    public string State { get; init; }

    public PkceConfig(string verifier, string challenge, string state) {
        Verifier = verifier;
        Challenge = challenge;
        State = state;
    }
}

/*
 * Carries the two authentication strings returned by a login call.
 */
namespace Zvooq
{
    public class LoginResponse : ZvooqResponse
    {
        public string SAuth { get; set; }
        public string Auth { get; set; }
    }
}

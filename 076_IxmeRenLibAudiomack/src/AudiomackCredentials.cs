/*
 * Holds a login and password pair; both may be null.
 */
namespace IxmeRen.Lib.Audiomack
{
    public class AudiomackCredentials
    {
        public string? Login { get; set; }

        public string? Password { get; set; }
    }
}

/*
 * Holds a login name and password as plain settable strings.
 */
namespace IxmeRen.Lib.HypeMachine
{
    public class HypeMachineCredentials
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}

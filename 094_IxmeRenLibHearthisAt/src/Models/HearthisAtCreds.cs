/*
 * Plain holder pairing a login string with a password.
 */
namespace IxmeRen.Lib.HearthisAt.Models;

public class HearthisAtCreds
{
    public string Login { get; set; }
    public string Password { get; set; }
}

/*
 * Holds both login tokens; LoginToZvooq keeps only the Auth value.
 */
namespace IxmeRen.Lib.Zvooq;

public class Login
{
    public string SAuth { get; set; }
    public string Auth { get; set; }
}

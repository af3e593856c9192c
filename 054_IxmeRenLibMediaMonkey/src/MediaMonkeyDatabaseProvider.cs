/*
 * Holds one settable MediaMonkeyDatabase reference, null until assigned.
 */
namespace IxmeRen.Lib.MediaMonkey;

public class MediaMonkeyDatabaseProvider
{
    public MediaMonkeyDatabase Database { get; set; }
}

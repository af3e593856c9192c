/*
 * [Ignore] keeps Id out of table mapping; InsertWithGetId fills it after inserts.
 */
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities.Base;

public class Identity
{
    [Ignore]
    public int Id { get; set; }
}

/*
 * Maps rows with name, tbl_name and trigger columns into a trigger's name, table and SQL.
 */
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities;

public class SqlTrigger
{
    [Column("name")]
    public string Name { get; set; }
    
    [Column("tbl_name")]
    public string TableName { get; set; }

    [Column("trigger")]
    public string Sql { get; set; }
}

/*
 * Base for link rows that record their position through an integer Index.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Caching.Entities.Abstract;

[Table("IndexedConnections")]
public abstract class IndexedConnection : EntityBase
{
    public int Index { get; set; }
}

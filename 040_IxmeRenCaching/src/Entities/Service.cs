using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Caching.Entities;

[Table("Services")]
public class Service : EntityBase
{
    /// <summary>
    /// The service's name; unique, so each service is stored once.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Deleting a service deletes its accounts.
    /// </summary>
    public virtual ICollection<Account> Accounts { get; set; } = new List<Account>();
}

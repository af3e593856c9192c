/*
 * An account held under a service, optionally nested under a parent account, and owning a set of
 * tabs.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Caching.Entities;

[Table("Accounts")]
public class Account : EntityBase
{
    public string InnerId { get; set; }
    
    public int ServiceId { get; set; }
    public virtual Service Service { get; set; }

    /// <summary>
    /// Null marks a top-level account; InnerAccounts is the other side of this self-link.
    /// </summary>
    public int? ParentAccountId { get; set; }
    public virtual Account ParentAccount { get; set; }
    public virtual ICollection<Account> InnerAccounts { get; set; } = new List<Account>();

    public virtual ICollection<Tab> Tabs { get; set; } = new List<Tab>();
}

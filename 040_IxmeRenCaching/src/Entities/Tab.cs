/*
 * Titled tab owned by exactly one account through a required AccountId; Account.Tabs is the other
 * side of this link.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Caching.Entities;

[Table("Tabs")]
public class Tab : EntityBase
{
    public string Title { get; set; }
    
    public int AccountId { get; set; }
    public virtual Account Account { get; set; }
}

/*
 * Contract for entities keyed by an equatable Id, which repository lookups compare against.
 */
namespace IxmeRen.Db.Interfaces;

public interface IEntity<TKey> where TKey : IEquatable<TKey>
{
    public TKey Id { get; set; }
}

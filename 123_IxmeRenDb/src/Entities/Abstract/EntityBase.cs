/*
 * Abstract base that gives entities an integer Id through IEntity<int>.
 */
using IxmeRen.Db.Interfaces;

namespace IxmeRen.Db.Entities.Abstract;
    public abstract class EntityBase : IEntity<int>
    {
        public int Id { get; set; }
        
        protected EntityBase()
        {
        }
    }

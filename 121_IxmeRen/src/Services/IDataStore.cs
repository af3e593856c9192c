/*
 * Generic asynchronous store: adding and updating take an item, deleting and getting take a string
 * id, and GetItemsAsync can be asked to force a refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}

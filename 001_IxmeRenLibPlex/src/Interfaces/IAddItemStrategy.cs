/*
 * Declares one way of adding items to a target through a server connection.
 */
using IxmeRen.Lib.Plex.Models.ResourceModels;

namespace IxmeRen.Lib.Plex.Interfaces;

public interface IAddItemStrategy
{
    Task AddItems(string targetKey, IEnumerable<string> items, Resources server, Connection connection);
}

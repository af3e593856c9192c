/*
 * Declares a settable integer position that track connections inherit.
 */
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.Interfaces;

public interface IIndexedConnection
{
    int Index { get; set; }
}

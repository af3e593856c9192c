/*
 * Stream origins ONLINE, OFFLINE or CACHE, with ONLINE as the default zero value.
 */
namespace Tidl.Enums;

public enum StreamSource
{
    ONLINE,
    OFFLINE,
    CACHE
}

/*
 * Client selection filter: all, authorized only, or those holding offline content.
 */
namespace Tidl.Enums;

public enum ClientFilter
{
    ALL,
    AUTHORIZED,
    HAS_OFFLINE_CONTENT,
}

/*
 * Raised for an unsupported item type; the rejected type string is kept in a property tagged with
 * SentryEventAdditionalInfo.
 */
using IxmeRen.Shared.Sentry.Attributes;
using System;

namespace IxmeRen.Lib.Tidl.Exceptions;

public class TidalItemTypeNotSupportedException : Exception
{
    [SentryEventAdditionalInfo]
    public string ItemType { get; set; }

    public TidalItemTypeNotSupportedException(string itemType)
        : base($"Item type {itemType} is not supported")
    {
        ItemType = itemType;
    }
}

/*
 * Marker attribute for properties, applied to identifying members of the music-item interfaces.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class TransferHistoryItemAttribute : Attribute
    {
    }
}

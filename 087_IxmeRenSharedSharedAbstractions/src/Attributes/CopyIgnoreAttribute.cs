/*
 * Marks a field that the reflection deep copy skips, leaving it with its shallow-cloned value.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CopyIgnoreAttribute: Attribute
    {
        
    }
}

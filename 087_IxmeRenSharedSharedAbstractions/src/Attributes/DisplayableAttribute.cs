/*
 * Marker attribute with no data, applied to some PropertyType members.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Attributes
{
    public class DisplayableAttribute : Attribute
    {
        
    }
}

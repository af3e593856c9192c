/*
 * Marks a constant field so NavigationKeyHelper can test its key for this attribute.
 */
using System;

namespace IxmeRen.Navigation.Keys.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class IntermediatePageAttribute : Attribute
{
}

/*
 * Splits a dotted member path such as "A.B.C" into its segment names.
 */
using System;

namespace IxmeRen.Expressions.Helper
{
    public static class PropertyHelper
    {
        public static string[] GetSplitProperties(this string property)
        {
            return property.Split('.');
        }
    }
}

/*
 * Reads the EnumStringAttribute text attached to an enum member through reflection, returning null
 * when the member carries no such attribute.
 */
using System;
using DocumentFormat.OpenXml;

namespace IxmeRen.ViewModel.Base
{
    public static class ExtenstionClass
    {
        public static string GetStringValue(this System.Enum value)
        {
            var type = value.GetType();

            var fi = type.GetField(value.ToString());
            var attrs = fi.GetCustomAttributes(typeof(EnumStringAttribute), false) as EnumStringAttribute[];

            if (attrs.Length == 0) return null;
            return attrs[0].Value;
        }
    }
}

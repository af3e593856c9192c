/*
 * Answers whether a navigation key string equals the value of a NavigationKeysChild constant that
 * carries a given attribute, chosen either by name or by type. Both methods filter one shared list
 * of constant fields by the attribute, read each field's string value and check the key against
 * those values.
 */
using IxmeRen.Navigation.Keys.NavigationKeys;
using IxmeRen.Reflection.Extensions;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IxmeRen.Navigation.Keys.Helper;

public static class NavigationKeyHelper
{
    /// <summary>
    /// Null or empty keys never match, because constants whose value is null or empty are dropped
    /// before Contains runs.
    /// </summary>
    public static bool IsMatchingAttribute(string attribute, string key)
    {
        return Constants
            .Where(x => x.HasAttributeNamed(attribute))
            .Select(x => x.GetRawConstantValue() as string)
            .Where(x => !string.IsNullOrEmpty(x))
            .Contains(key);
    }

    public static bool IsMatchingAttribute<T>(string key)
        where T : Attribute
    {
        return Constants
            .Where(x => x.HasAttribute<T>())
            .Select(x => x.GetRawConstantValue() as string)
            .Where(x => !string.IsNullOrEmpty(x))
            .Contains(key);
    }

    /// <summary>
    /// ToList materializes the constants once, so every query reuses this list instead of
    /// reflecting again.
    /// </summary>
    private static readonly IEnumerable<FieldInfo> Constants =
        typeof(NavigationKeysChild).GetConstants().ToList();
}

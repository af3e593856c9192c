/*
 * Collects a type's public constants, including inherited ones, by filtering its public static
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IxmeRen.Reflection.Extensions;

public static class TypeExtensions
{
    public static IEnumerable<FieldInfo> GetConstants(this Type type)
    {
        return type
            .GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            .Where(x => x.IsLiteral);
    }
}

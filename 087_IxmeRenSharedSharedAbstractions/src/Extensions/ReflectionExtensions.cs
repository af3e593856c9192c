/*
 * Deep-copies object graphs by reflection. Copy starts InternalCopy with an identity-keyed map
 * from originals to clones, and InternalCopy shallow-clones each object with MemberwiseClone, then
 * replaces its reference-typed fields with recursive copies. Arrays and IList collections take
 * their own branches, and private fields of base classes, which the first field pass cannot see,
 * are handled by walking up the base-type chain. The shared map makes shared references and cycles
 * come out as one clone rather than duplicates or endless recursion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// MemberwiseClone is protected, so it is looked up once by reflection and invoked on each
        /// object to get a shallow copy of the same runtime type with all fields copied as they
        /// are.
        /// </summary>
        private static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone",
            BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Comparer for the visited map: keys match only when they are the same instance, so
        /// distinct objects that override Equals to compare equal still get separate clones.
        /// </summary>
        private class ReferenceEqualityComparer : EqualityComparer<object>
        {
            public override bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public override int GetHashCode(object obj)
            {
                if (obj == null)
                    return 0;
                return obj.GetHashCode();
            }
        }

        /// <summary>
        /// True when the method's base definition lies in another type, meaning it overrides an
        /// inherited method; a virtual method first declared in this type is its own base
        /// definition and gives false.
        /// </summary>
        public static bool IsOverride(this MethodInfo m)
        {
            return m.GetBaseDefinition().DeclaringType != m.DeclaringType;
        }

        public static T Copy<T>(this T original)
        {
            return (T) Copy((object) original);
        }

        /// <summary>
        /// Each top-level call gets a fresh visited map, so separate Copy calls never share clones.
        /// </summary>
        public static object Copy(this object originalObject)
        {
            return InternalCopy(originalObject,
                new Dictionary<object, object>(new ReferenceEqualityComparer()));
        }

        /// <summary>
        /// Strings count as primitive here because they are immutable and can be shared.
        /// Type.IsPrimitive covers types such as int, bool, char and double, so decimal, DateTime
        /// and enums take the full copy path.
        /// </summary>
        public static bool IsPrimitive(this Type type)
        {
            if (type == typeof(string))
            {
                return true;
            }

            return (type.IsValueType && type.IsPrimitive);
        }

        /// <summary>
        /// Returns the clone of originalObject, reusing one from visited if this instance was
        /// already copied, and registers each new clone before copying its contents.
        /// </summary>
        private static object InternalCopy(object originalObject, IDictionary<object, object> visited)
        {
            if (originalObject == null)
            {
                return null;
            }

            var typeToReflect = originalObject.GetType();

            if (IsPrimitive(typeToReflect)) return originalObject;

            // A second reference to an already copied instance, including a cycle back to an
            // ancestor, gets the same clone, so the copy keeps the original's sharing.
            if (visited.TryGetValue(originalObject, out var cloneObject))
            {
                return cloneObject;
            }

            // Delegates are not copied; a delegate-typed field or element comes out null in the
            // copy.
            if (typeof(Delegate).IsAssignableFrom(typeToReflect))
            {
                return null;
            }

            // For arrays and plain objects this shallow clone is the result; it already holds
            // every primitive and string value, so later steps only replace references.
            var cloneObj = CloneMethod.Invoke(originalObject, null);

            if (typeToReflect.IsArray)
            {
                // Arrays of primitives are done after the shallow clone. For other arrays, each
                // element is replaced in place with its deep copy; the array is registered first, so
                // an element that points back to it receives this clone.
                visited.Add(originalObject, cloneObj);
                if (!IsPrimitive(typeToReflect.GetElementType()))
                {
                    var clonedArray = (Array) cloneObj;
                    clonedArray.ForEach((array, indices) =>
                        array.SetValue(InternalCopy(clonedArray.GetValue(indices), visited), indices));
                }

                return cloneObj;
            }
            else if (typeof(IList).IsAssignableFrom(typeToReflect))
            {
                // Lists are rebuilt, not cloned: a new instance comes from the type's
                // parameterless constructor, which the type must have, and each item's deep copy
                // is added in order.
                var list = (IList) Activator.CreateInstance(typeToReflect);
                // Registered before the items are copied, so an item that refers back to this list
                // gets the new list.
                visited.Add(originalObject, list);
                var originalObjectList = (IList) originalObject;

                foreach (var i in originalObjectList)
                {
                    var clonedListItem = InternalCopy(i, visited);
                    list.Add(clonedListItem);
                }

                return list;
            }

            // Registered before the fields are copied, so a cycle back to this object ends at the
            // clone.
            visited.Add(originalObject, cloneObj);
            CopyFields(originalObject, visited, cloneObj, typeToReflect,
                BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // GetFields on the derived type does not return private fields declared in base
            // classes, so those are copied separately.
            RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObj, typeToReflect);
            return cloneObj;
        }

        /// <summary>
        /// Replaces each reference-typed field of cloneObject with a deep copy of the same field
        /// from the original; filter, when given, narrows the fields processed.
        /// </summary>
        private static void CopyFields(object originalObject, IDictionary<object, object> visited, object cloneObject,
            Type
                typeToReflect,
            BindingFlags bindingFlags = BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.NonPublic |
                                        BindingFlags.Instance,
            Func<FieldInfo, bool> filter = null)
        {
            // Fields marked CopyIgnore keep the reference MemberwiseClone gave them, shared with
            // the original.
            foreach (var fieldInfo in typeToReflect.GetFields(bindingFlags)
                .Where(x => x.GetCustomAttribute<CopyIgnoreAttribute>() == null))
            {
                if (filter != null && !filter(fieldInfo))
                    continue;
                if (IsPrimitive(fieldInfo.FieldType)) continue;
                var originalFieldValue = fieldInfo.GetValue(originalObject);
                var clonedFieldValue = InternalCopy(originalFieldValue, visited);
                fieldInfo.SetValue(cloneObject, clonedFieldValue);
            }
        }

        /// <summary>
        /// Walks from the type's base class up to, but not including, object; the recursion runs
        /// first, so the most distant base class's private fields are copied before nearer ones.
        /// </summary>
        private static void RecursiveCopyBaseTypePrivateFields(object originalObject,
            IDictionary<object, object> visited, object cloneObject, Type typeToReflect)
        {
            if (typeToReflect.BaseType != null && typeToReflect.BaseType != typeof(object))
            {
                RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect.BaseType);
                // Only private fields are taken here; inherited protected and internal fields
                // already came from the first pass over the derived type.
                CopyFields(originalObject, visited, cloneObject, typeToReflect.BaseType,
                    BindingFlags.Instance | BindingFlags.NonPublic, info => info.IsPrivate);
            }
        }
    }
}

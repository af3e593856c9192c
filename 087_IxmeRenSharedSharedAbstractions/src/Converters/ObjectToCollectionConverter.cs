/*
 * AutoMapper type converter that maps a single T to a new one-element list, ignoring any existing
 * destination list; a null source yields a list holding null.
 */
using System.Collections.Generic;
using AutoMapper;

namespace IxmeRen.Shared.SharedAbstractions.Converters
{
    public class ObjectToCollectionConverter<T> : ITypeConverter<T, List<T>>
    {
        public List<T> Convert(T source, List<T> destination, ResolutionContext context)
        {
            return new List<T>
            {
                source
            };
        }
    }
}

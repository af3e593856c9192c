/*
 * Reset puts a fresh Lazy over the same factory in place, but only once a value exists, so the
 * next read of Value calls the factory again.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions
{
    public sealed class ResettableLazy<T>
    {
        private readonly Func<T> _valueFactory;

        private Lazy<T> _lazy;

        public bool IsValueCreated => _lazy.IsValueCreated;
        public T Value => _lazy.Value;

        public ResettableLazy(Func<T> valueFactory)
        {
            _valueFactory = valueFactory;
            _lazy = new Lazy<T>(_valueFactory);
        }

        public void Reset()
        {
            if (_lazy.IsValueCreated)
            {
                _lazy = new Lazy<T>(_valueFactory);
            }
        }
    }
}

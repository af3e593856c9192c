/*
 * Compiles a getter for a dotted member path by chaining one property or field access per segment
 * from the input parameter, then converting the result to the output type.
 */
using System;
using System.Linq.Expressions;

using IxmeRen.Expressions.Helper;

namespace IxmeRen.Expressions.Property
{
    public static class PropertySelectorBuilder
    {
        public static Func<T, object> Build<T>(string targetProperty)
        {
            return Build<T, object>(targetProperty);
        }
        public static Func<TIn, TOut> Build<TIn, TOut>(string targetProperty)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TIn), "x");
            Expression expression = parameter;

            foreach (var split in targetProperty.GetSplitProperties())
            {
                // For "Address.City", x.Address is built first and City is then resolved on that
                // member's type.
                expression = Expression.PropertyOrField(expression, split);
            }

            expression = Expression.Convert(expression, typeof(TOut));

            return Expression.Lambda<Func<TIn, TOut>>(expression, parameter).Compile();
        }
    }
}

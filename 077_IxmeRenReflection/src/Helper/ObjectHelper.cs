/*
 * Follows a property path through an object by reflection, reading one public property per segment
 * from the previous result.
 */
using System.Reflection;
using IxmeRen.Expressions.Helper;

namespace IxmeRen.Reflection.Helper;

public static class ObjectHelper
{
    public static object GetPropertyValue(object value, string property)
    {
        if (value == null)
        {
            return null;
        }

        object res = value;
        var @splitProperties = PropertyHelper.GetSplitProperties(property);

        foreach (string p2 in @splitProperties)
        {
            // An unknown property name also yields null, which ends the walk rather than throwing.
            res = res.GetType().GetProperty(p2)?.GetValue(res);
            if (res == null)
            {
                return res;
            }
        }

        return res;
    }
}

using System;
using System.Globalization;
using System.Xml.Linq;

namespace IxmeRen.Xml.Extensions
{
    /// <summary>
    /// XML 節点の取得に関する拡張メソッドを定義する静的クラスです。
    /// </summary>
    public static class XElementExtensions
    {
        #region GetValueOrDefault

        /// <summary>
        /// 指定された XML 節点の値部分を取得します。
        /// </summary>
        /// <param name="rootElement">節点の取得元になるルート要素。</param>
        /// <param name="name">取得対象になる節点の名称。</param>
        /// <returns>
        /// 処理が成功した場合は取得した値を含む <see cref="string"/> オブジェクト。
        /// 指定された節点が見つからない場合は NULL。
        /// </returns>
        public static string GetValueOrDefault(this XElement rootElement, XName name)
        {
            if (rootElement == null || name == null)
            {
                return null;
            }

            // Only the first direct child with this name is read, and its Value joins the text of
            // all descendants; an element that is present but empty returns "" rather than null.
            return rootElement.Element(name)?.Value;
        }

        /// <summary>
        /// 指定された XML 節点の値部分を取得します。
        /// </summary>
        /// <typeparam name="T">取得対象になる値の型。</typeparam>
        /// <param name="rootElement">節点の取得元になるルート要素。</param>
        /// <param name="name">取得対象になる節点の名称。</param>
        /// <returns>
        /// <para>処理が成功した場合は取得した値に変換可能な値を含む <typeparamref name="T"/> オブジェクト。</para>
        /// <para>指定された節点が見つからない場合は型 <typeparamref name="T"/> の既定値。</para>
        /// </returns>
        public static T GetValueOrDefault<T>(this XElement rootElement, XName name)
        {
            // A null element or name reaches ConvertValue as null rather than failing here, so the
            // result is default(T); for T = string a missing node gives null.
            return ConvertValue<T>(rootElement.GetValueOrDefault(name));
        }

        #endregion

        #region GetAttributeValueOrDefault

        /// <summary>
        /// 指定された XML 属性の値部分を取得します。
        /// </summary>
        /// <param name="rootElement">節点の取得元になるルート要素。</param>
        /// <param name="name">取得対象になる属性の名称。</param>
        /// <returns>
        /// 処理が成功した場合は取得した値を含む <see cref="string"/> オブジェクト。
        /// 指定された節点の属性が見つからない場合は NULL。
        /// </returns>
        public static string GetAttributeValueOrDefault(this XElement rootElement, XName name)
        {
            if (rootElement == null || name == null)
            {
                return null;
            }

            // An attribute that is present but empty returns "", which differs from the null
            // returned when it is missing.
            return rootElement.Attribute(name)?.Value;
        }

        /// <summary>
        /// 指定された XML 属性の値部分を取得します。
        /// </summary>
        /// <typeparam name="T">取得対象になる値の型。</typeparam>
        /// <param name="rootElement">節点の取得元になるルート要素。</param>
        /// <param name="name">取得対象になる属性の名称。</param>
        /// <returns>
        /// <para>処理が成功した場合は取得した値に変換可能な値を含む <typeparamref name="T"/> オブジェクト。</para>
        /// <para>指定された節点の属性が見つからない場合は型 <typeparamref name="T"/> の既定値。</para>
        /// </returns>
        public static T GetAttributeValueOrDefault<T>(this XElement rootElement, XName name)
        {
            return ConvertValue<T>(rootElement.GetAttributeValueOrDefault(name));
        }

        /// <summary>
        /// 指定された値を <typeparamref name="T"/> 型に変換します。
        /// </summary>
        /// <typeparam name="T">変換先の型。</typeparam>
        /// <param name="value">変換対象になる値。</param>
        /// <returns>
        /// <para>処理が成功した場合は取得した値に変換可能な値を含む <typeparamref name="T"/> オブジェクト。</para>
        /// <para>指定された値を変換できない場合は型 <typeparamref name="T"/> の既定値。</para>
        /// </returns>
        private static T ConvertValue<T>(string value)
        {
            try
            {
                // Parses with the invariant culture, so numeric and date text is read the same
                // way regardless of the machine's locale: "1.5" converts to 1.5 everywhere.
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure, including unparsable text or a null value for a value type such as
                // int, yields default(T), so a missing node and a node holding "0" both return 0
                // for int.
                return default;
            }
        }

        #endregion
    }
}

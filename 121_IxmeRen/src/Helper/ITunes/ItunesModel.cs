/*
 * Two enums whose member names match XML element names; the @ prefix lets false, string and true
 * be used as names although they are C# keywords. Only ItemsChoiceType1 has array and data, and
 * only ItemsChoiceType has date.
 */
using System.Xml.Serialization;

namespace IxmeRen.Helper.ITunes
{

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {

        array,

        data,

        @false,

        integer,

        key,

        @string,

        @true,
    }

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {

        date,

        @false,

        integer,

        key,

        @string,

        @true,
    }
}

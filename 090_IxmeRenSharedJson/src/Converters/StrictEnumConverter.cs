/*
 * Reads JSON into enums and nullable enums strictly. ReadJson accepts only integer tokens that
 * match a defined enum member, or null when the target is Nullable<T>. Anything else throws a
 * JsonSerializationException that carries the reader's path, line and position. CanConvert and
 * ReadJson both use IsNullableType to reach the enum type inside Nullable<T>, and writing passes
 * the value through unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace IxmeRen.Shared.Json.Converters
{
    public class StrictEnumConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object? value, Newtonsoft.Json.JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            var isNullable = IsNullableType(objectType);

            // A null token is accepted only for Nullable<T> targets, and a plain enum target
            // throws.
            if (reader.TokenType == JsonToken.Null)
            {
                if (!isNullable)
                {
                    throw GetDeserializationException(
                        $"Cannot convert null value to {objectType}",
                        reader);
                }

                return null;
            }

            var enumType = isNullable == true
                ? Nullable.GetUnderlyingType(objectType)
                : objectType;

            if (reader.TokenType == JsonToken.Integer)
            {
                // A number outside the Int32 range makes Convert.ToInt32 throw OverflowException
                // rather than a JsonSerializationException.
                var value = Convert.ToInt32(reader.Value);

                // Only defined members pass: for an enum with A = 0 and B = 1, the token 1 parses
                // to B while 2 throws.
                if (((int[])System.Enum.GetValues(enumType!)).Contains(value))
                {
                    return System.Enum.Parse(enumType!, value.ToString());
                }

                throw GetDeserializationException(
                    $"Cannot convert {reader.Value} to {objectType}",
                    reader);
            }

            // String tokens such as member names, floats and all other token types end up here and
            // are rejected.
            throw GetDeserializationException(
                $"Cannot convert {objectType} to enum",
                reader);
        }

        public override bool CanConvert(Type objectType)
        {
            var type = IsNullableType(objectType)
                ? Nullable.GetUnderlyingType(objectType)
                : objectType;

            return type!.IsEnum;
        }

        private bool IsNullableType(Type t) => t.IsGenericType
            && t.GetGenericTypeDefinition() == typeof(Nullable<>);

        private JsonSerializationException GetDeserializationException(string message, JsonReader reader)
        {
            var lineInfo = reader as IJsonLineInfo;

            return new JsonSerializationException(
                message,
                reader.Path,
                lineInfo!.LineNumber,
                lineInfo.LinePosition,
                null);
        }
    }
}

/*
 * Converts between a 32-bit unsigned number and four characters, one per byte, most significant
 * byte first; ChunkParser uses it to turn a header's tag bytes into text.
 */
using System;
using System.Buffers.Binary;

namespace IxmeRen.Lib.SeratoDj.Helpers;

public static class UIntConverter
{
    public static string ConvertToString(uint value)
    {
        decimal floatValue = value;
        return new string(new[]
        {
            ParsePosition(floatValue, 24),
            ParsePosition(floatValue, 16),
            ParsePosition(floatValue, 8),
            ParsePosition(floatValue, 0)
        });
    }

    public static uint ParseFromString(string value)
    {
        if (value.Length != 4)
        {
            throw new ArgumentException(
                $"The string must contain {4} characters, but {value.Length} was given", nameof(value));
        }

        return
            ((uint)value[0] << 24) +
            ((uint)value[1] << 16) +
            ((uint)value[2] << 8) +
            value[3];
    }

    private static char ParsePosition(decimal value, int offset)
    {
        // Divides by 2^offset, floors the result and keeps the low eight bits; for 0x41424344 at
        // offset 16, this gives 0x4142 % 256 = 0x42, which is 'B'.
        return Convert.ToChar(((int)Math.Floor(value / (1 << offset))) % 256);
    }
}

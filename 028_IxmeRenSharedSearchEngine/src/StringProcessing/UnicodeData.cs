/*
 * Builds ASCII lookup tables for a fixed set of Unicode blocks by passing each code point of a
 * block through AnyAscii's Transliteration. Each dataXX property hands back the table for block
 * 0xXX, and all of them share Block as their one builder.
 */
using System.Text;

namespace IxmeRen.Shared.SearchEngine.StringProcessing;

/// <summary>
/// The 256-entry tables that Transliteration looks characters up in, one per block (code point
/// &gt;&gt; 8): entry i holds the Latin (ASCII) spelling of the code point block * 256 + i, as the
/// AnyAscii package transliterates it; an empty entry drops the character. Each table is built
/// when its block is first read (Transliteration keeps it in a Lazy).
/// </summary>
internal static class UnicodeData
{
    /// <summary>
    /// Each getter calls Block again on every read and keeps nothing, so each read costs 256
    /// transliterations and returns a new array. Only the blocks listed here have a property, so
    /// blocks such as 0x05 to 0x08 or 0x32 to 0x4c have none.
    /// </summary>
    public static string[] data00 => Block(0x00);
    public static string[] data01 => Block(0x01);
    public static string[] data02 => Block(0x02);
    public static string[] data03 => Block(0x03);
    public static string[] data04 => Block(0x04);
    public static string[] data09 => Block(0x09);
    public static string[] data0a => Block(0x0a);
    public static string[] data0b => Block(0x0b);
    public static string[] data0c => Block(0x0c);
    public static string[] data0d => Block(0x0d);
    public static string[] data0e => Block(0x0e);
    public static string[] data0f => Block(0x0f);
    public static string[] data10 => Block(0x10);
    public static string[] data13 => Block(0x13);
    public static string[] data14 => Block(0x14);
    public static string[] data15 => Block(0x15);
    public static string[] data16 => Block(0x16);
    public static string[] data17 => Block(0x17);
    public static string[] data18 => Block(0x18);
    public static string[] data19 => Block(0x19);
    public static string[] data1a => Block(0x1a);
    public static string[] data1b => Block(0x1b);
    public static string[] data1c => Block(0x1c);
    public static string[] data1d => Block(0x1d);
    public static string[] data1e => Block(0x1e);
    public static string[] data1f => Block(0x1f);
    public static string[] data20 => Block(0x20);
    public static string[] data21 => Block(0x21);
    public static string[] data23 => Block(0x23);
    public static string[] data24 => Block(0x24);
    public static string[] data26 => Block(0x26);
    public static string[] data27 => Block(0x27);
    public static string[] data2c => Block(0x2c);
    public static string[] data2d => Block(0x2d);
    public static string[] data2e => Block(0x2e);
    public static string[] data2f => Block(0x2f);
    public static string[] data30 => Block(0x30);
    public static string[] data31 => Block(0x31);
    public static string[] data4d => Block(0x4d);
    public static string[] data4e => Block(0x4e);
    public static string[] data4f => Block(0x4f);
    public static string[] data50 => Block(0x50);
    public static string[] data51 => Block(0x51);
    public static string[] data52 => Block(0x52);
    public static string[] data53 => Block(0x53);
    public static string[] data54 => Block(0x54);
    public static string[] data55 => Block(0x55);
    public static string[] data56 => Block(0x56);
    public static string[] data57 => Block(0x57);
    public static string[] data58 => Block(0x58);
    public static string[] data59 => Block(0x59);
    public static string[] data5a => Block(0x5a);
    public static string[] data5b => Block(0x5b);
    public static string[] data5c => Block(0x5c);
    public static string[] data5d => Block(0x5d);
    public static string[] data5e => Block(0x5e);
    public static string[] data5f => Block(0x5f);
    public static string[] data63 => Block(0x63);
    public static string[] data64 => Block(0x64);
    public static string[] data65 => Block(0x65);
    public static string[] data66 => Block(0x66);
    public static string[] data67 => Block(0x67);
    public static string[] data68 => Block(0x68);
    public static string[] data69 => Block(0x69);
    public static string[] data6a => Block(0x6a);
    public static string[] data6b => Block(0x6b);
    public static string[] data6c => Block(0x6c);
    public static string[] data6d => Block(0x6d);
    public static string[] data6e => Block(0x6e);
    public static string[] data6f => Block(0x6f);
    public static string[] data70 => Block(0x70);
    public static string[] data78 => Block(0x78);
    public static string[] data79 => Block(0x79);
    public static string[] data7a => Block(0x7a);
    public static string[] data7b => Block(0x7b);
    public static string[] data7c => Block(0x7c);
    public static string[] data7d => Block(0x7d);
    public static string[] data7e => Block(0x7e);
    public static string[] data7f => Block(0x7f);
    public static string[] data80 => Block(0x80);
    public static string[] data81 => Block(0x81);
    public static string[] data82 => Block(0x82);
    public static string[] data83 => Block(0x83);
    public static string[] data87 => Block(0x87);
    public static string[] data88 => Block(0x88);
    public static string[] data8a => Block(0x8a);
    public static string[] data8b => Block(0x8b);
    public static string[] data8c => Block(0x8c);
    public static string[] data8d => Block(0x8d);
    public static string[] data8e => Block(0x8e);
    public static string[] data8f => Block(0x8f);
    public static string[] data90 => Block(0x90);
    public static string[] dataa8 => Block(0xa8);
    public static string[] dataa9 => Block(0xa9);
    public static string[] dataaa => Block(0xaa);
    public static string[] dataab => Block(0xab);
    /// <summary>
    /// The last two blocks here reach up to code point 0xFEFF, so no property covers a code point
    /// above it.
    /// </summary>
    public static string[] dataf9 => Block(0xf9);
    public static string[] datafe => Block(0xfe);

    /// <summary>
    /// Returns a fresh 256-entry array indexed by the low byte of the code point. The block must
    /// lie between 0 and 0x10FF for all of its code points to stay within Unicode's range.
    /// </summary>
    private static string[] Block(int block)
    {
        var table = new string[256];
        for (var i = 0; i < table.Length; i++)
        {
            // Joins block and low byte, for example block 0x01 with i = 0x23 gives 0x0123. The OR
            // equals block * 256 + i because i never exceeds 0xFF.
            var codePoint = (block << 8) | i;
            // Rune.IsValid is false for surrogates (0xD800 to 0xDFFF) and for values above
            // 0x10FFFF, which cannot become a Rune. Such a code point gets an empty entry, so new
            // Rune is only built from valid values.
            table[i] = Rune.IsValid(codePoint)
                ? global::AnyAscii.Transliteration.Transliterate(new Rune(codePoint).ToString())
                : string.Empty;
        }

        // The caller owns the array, and nothing here caches or shares it.
        return table;
    }
}

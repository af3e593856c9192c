/*
 * Detects which scripts a string uses, romanizes Arabic through a remote web service, and
 * transliterates any Unicode text into replacement strings. The Is* script checks scan each UTF-16
 * char of a string against fixed lists of inclusive code-point ranges. Transliteration runs from
 * string to code point to table lookup. Transliterate(string) returns pure-ASCII input unchanged;
 * otherwise it walks the code points, appends ASCII directly and looks every other code point up
 * in a table that covers 256 code points, chosen by the code point's high bits. All shared state
 * is static and read-only after type initialization, and each lookup table is loaded once, on
 * first use, through a Lazy wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.StringProcessing;

public static partial class Transliteration
{
    #region language unicode blocks
    
    /// <summary>
    /// Each inner array is an inclusive [start, end] pair of UTF-16 char values, read by
    /// IsInUnicodeBlockRange.
    /// </summary>
    private static readonly int[][] ArabicUnicodeBlocks = new int[][]
    {
        /* Arabic */
        new int[] { 0x0600, 0x06FF }, new int[] { 0x0750, 0x077F }, new int[] { 0xFB50, 0xFDFF },
        new int[] { 0xFE70, 0xFEFF }
    };

    /// <summary>
    /// Besides Han ideographs, this list also holds kana, Hangul, Yi, fullwidth forms and the whole
    /// surrogate range 0xD800–0xDFFF. Because matching is per UTF-16 char, any string containing a
    /// character outside the Basic Multilingual Plane, such as an emoji, reports true for
    /// IsChinese.
    /// </summary>
    private static readonly int[][] ChineseUnicodeBlocks = new int[][]
    {
        /* Chinese, Japanese, Korean (CJK) */
        new int[] { 0x2E80, 0x2EFF }, /* CJK Radicals Supplement */
        new int[] { 0x2F00, 0x2FDF }, /* Kangxi Radicals */
        new int[] { 0x2FF0, 0x2FFF }, /* Ideographic Description Characters */
        new int[] { 0x3000, 0x303F }, /* CJK Symbols and Punctuation */
        new int[] { 0x3040, 0x309F }, /* Hiragana */
        new int[] { 0x30A0, 0x30FF }, /* Katakana */
        new int[] { 0x3100, 0x312F }, /* Bopomofo */
        new int[] { 0x3130, 0x318F }, /* Hangul Compatibility Jamo */
        new int[] { 0x3190, 0x319F }, /* Kanbun */
        new int[] { 0x31A0, 0x31BF }, /* Bopomofo Extended */
        new int[] { 0x31C0, 0x31EF }, /* CJK Strokes */
        new int[] { 0x31F0, 0x31FF }, /* Katakana Phonetic Extensions */
        new int[] { 0x3200, 0x32FF }, /* Enclosed CJK Letters And Months */
        new int[] { 0x3300, 0x33FF }, /* CJK Compatibility */
        new int[] { 0x3400, 0x4DBF }, /* CJK Unified Ideographs Extension A */
        new int[] { 0x4DC0, 0x4DFF }, /* Yijing Hexagram Symbols */
        new int[] { 0x4E00, 0x9FFF }, /* CJK Unified Ideographs */
        new int[] { 0xA000, 0xA48F }, /* Yi Syllables */
        new int[] { 0xA490, 0xA4CF }, /* Yi Radicals */
        new int[] { 0xAC00, 0xD7AF }, /* Hangul Syllables */
        new int[] { 0xD800, 0xDB7F }, /* Non-Private Use High Surrogates */
        new int[] { 0xDB80, 0xDBFF }, /* Private Use High Surrogates */
        new int[] { 0xDC00, 0xDFFF }, /* Low Surrogates */
        new int[] { 0xF900, 0xFAFF }, /* CJK Compatibility Ideographs */
        new int[] { 0xFE00, 0xFE0F }, /* Variation Selectors */
        new int[] { 0xFE10, 0xFE1F }, /* Vertical Forms */
        new int[] { 0xFE20, 0xFE2F }, /* Combining Half Marks */
        new int[] { 0xFE30, 0xFE4F }, /* CJK Compatibility Forms */
        new int[] { 0xFE50, 0xFE6F }, /* Small Form Variants */
        new int[] { 0xFF00, 0xFFEF }, /* Halfwidth And Fullwidth Forms */
        new int[] { 0xFFF0, 0x10FF },  /* Controls, Punctuation and symbols */
        new int[] { 0x20000, 0x2A6DF }, /* CJK Unified Ideographs Extension B */
        new int[] { 0x2A700, 0x2B73F }, /* CJK Unified Ideographs Extension C */
        new int[] { 0x2B740, 0x2B81F }, /* CJK Unified Ideographs Extension D */
        new int[] { 0x2B820, 0x2CEAF }, /* CJK Unified Ideographs Extension E */
        new int[] { 0x2CEB0, 0x2EBEF }, /* CJK Unified Ideographs Extension F */
        new int[] { 0x2F800, 0x2FA1F } /* CJK Compatibility Ideographs Supplement */
    };

    /// <summary>
    /// Besides Cyrillic proper (0x0400–0x052F), this list includes Latin-1, Latin Extended, IPA,
    /// combining marks and Greek ranges. So "café" reports Cyrillic, because 'é' is 0x00E9, inside
    /// 0x0080–0x00FF.
    /// </summary>
    private static readonly int[][] CyrillicUnicodeBlocks = new int[][]
    {
        new int[] { 0x0080, 0x00FF }, new int[] { 0x0100, 0x017F }, new int[] { 0x0180, 0x024F },
        new int[] { 0x0250, 0x02AF }, new int[] { 0x02B0, 0x02FF }, new int[] { 0x0300, 0x036F },
        new int[] { 0x0370, 0x03FF }, new int[] { 0x0400, 0x04FF }, new int[] { 0x0500, 0x052F },
        new int[] { 0x1C80, 0x1C8F }, new int[] { 0x2DE0, 0x2DFF }, new int[] { 0xA640, 0xA69F },
        new int[] { 0xFE20, 0xFE2F }
    };

    /// <summary>
    /// Shares its first seven Latin, IPA, combining and Greek ranges with the Cyrillic list, and
    /// adds Greek Extended 0x1F00–0x1FFF plus phonetic and letterlike ranges. A Cyrillic letter
    /// such as 0x0416 matches none of these.
    /// </summary>
    private static readonly int[][] GreekUnicodeBlocks = new int[][]
    {
        new int[] { 0x0080, 0x00FF }, new int[] { 0x0100, 0x017F }, new int[] { 0x0180, 0x024F },
        new int[] { 0x0250, 0x02AF }, new int[] { 0x02B0, 0x02FF }, new int[] { 0x0300, 0x036F },
        new int[] { 0x0370, 0x03FF }, new int[] { 0x1D00, 0x1DBF }, new int[] { 0x1DC0, 0x1DFF },
        new int[] { 0x1F00, 0x1FFF }, new int[] { 0x2100, 0x214F }, new int[] { 0x2DE0, 0x2DFF },
        new int[] { 0xA640, 0xA69F }, new int[] { 0xFE20, 0xFE2F }
    };

    /// <summary>
    /// Every range here except 0x2E00–0x2E7F also lies inside a range of the Chinese list. So a
    /// string that matches Japanese through any other range also reports true for IsChinese.
    /// </summary>
    private static readonly int[][] JapaneseUnicodeBlocks = new int[][]
    {
        /* Japanese */
        new int[] { 0x3000, 0x303F }, new int[] { 0x3040, 0x309F }, new int[] { 0x30A0, 0x30FF },
        new int[] { 0x2E00, 0x2E7F }, new int[] { 0x4E00, 0x9FBF }, new int[] { 0x3400, 0x4DBF },
        new int[] { 0xF900, 0xFAFF }, new int[] { 0xFF00, 0xFFEF }
    };

    #endregion
    
    /// <summary>
    /// Each script check is an extension method that only selects a range list. A null string
    /// throws inside IsInUnicodeBlockRange, and several checks can be true for the same string.
    /// </summary>
    public static bool IsArabic(this string s) => IsInUnicodeBlockRange(s, ArabicUnicodeBlocks);

    public static bool IsChinese(this string s) => IsInUnicodeBlockRange(s, ChineseUnicodeBlocks);

    public static bool IsCyrillic(this string s) => IsInUnicodeBlockRange(s, CyrillicUnicodeBlocks);

    public static bool IsGreek(this string s) => IsInUnicodeBlockRange(s, GreekUnicodeBlocks);

    public static bool IsJapanese(this string s) => IsInUnicodeBlockRange(s, JapaneseUnicodeBlocks);


    /// <summary>
    /// Returns true as soon as any single UTF-16 char lies inside any inclusive [start, end] pair.
    /// Empty input returns false, and null input throws when ToCharArray is called. Each check is
    /// independent of the others. Some ranges appear in several language lists (0x0080–0x00FF is in
    /// the Cyrillic and Greek lists), so one string can report true for more than one
    /// language.
    /// </summary>
    private static bool IsInUnicodeBlockRange(string s, int[][] unicodeBlocks)
    {
        var chars = s.ToCharArray();

        foreach (var t in chars)
        {
            for (var j = 0; j < unicodeBlocks.Length; j++)
            {
                if (t >= unicodeBlocks[j][0] && t <= unicodeBlocks[j][1]) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sends the whole string in one GET request and returns the response body as it comes. Only
    /// HttpRequestException falls back to the input. A timeout surfaces as TaskCanceledException
    /// and propagates, and a null input throws from Uri.EscapeDataString before any request is
    /// made.
    /// </summary>
    public static async Task<string> ArabicRomanizationAsync(this string s)
    {
        // Percent-encodes reserved and non-ASCII characters so spaces, '&' and Arabic letters
        // travel intact in the single query parameter; for example, a space becomes %20.
        var str = Uri.EscapeDataString(s);
        var urlToRequest = "http://romanize-arabic.camel-lab.com/romanize?txt=" + str;

        try
        {
            // A new client is created and disposed on each call; the using declaration keeps it
            // alive until the awaited body has been read.
            using var client = new HttpClient();
            return await client.GetStringAsync(urlToRequest);
        }
        catch (HttpRequestException)
        {
            // Both network failures and non-success status codes land here, leaving the caller
            // with the untouched input text.
            return s;
        }
    }

    #region Transliteration

    /// <summary>
    /// Maps the high bits of a code point (utf32 &gt;&gt; 8) to the UnicodeData table for that
    /// 256-code-point block; for example, key 0x4e serves U+4E00–U+4EFF. Lazy defers loading each
    /// table until a character from its block is first transliterated, and its default thread-safe
    /// mode loads it once even under concurrent use. Keys stop at 0xfe, so blocks without a key,
    /// including every code point above 0xFFFF, are returned unchanged.
    /// </summary>
    private static readonly Dictionary<short, Lazy<string[]>> blocks =
        new Dictionary<short, Lazy<string[]>>()
        {
            {0x00, new Lazy<string[]>(() => UnicodeData.data00)},
            {0x01, new Lazy<string[]>(() => UnicodeData.data01)},
            {0x02, new Lazy<string[]>(() => UnicodeData.data02)},
            {0x03, new Lazy<string[]>(() => UnicodeData.data03)},
            {0x04, new Lazy<string[]>(() => UnicodeData.data04)},
            {0x09, new Lazy<string[]>(() => UnicodeData.data09)},
            {0x0a, new Lazy<string[]>(() => UnicodeData.data0a)},
            {0x0b, new Lazy<string[]>(() => UnicodeData.data0b)},
            {0x0c, new Lazy<string[]>(() => UnicodeData.data0c)},
            {0x0d, new Lazy<string[]>(() => UnicodeData.data0d)},
            {0x0e, new Lazy<string[]>(() => UnicodeData.data0e)},
            {0x0f, new Lazy<string[]>(() => UnicodeData.data0f)},
            {0x10, new Lazy<string[]>(() => UnicodeData.data10)},
            {0x13, new Lazy<string[]>(() => UnicodeData.data13)},
            {0x14, new Lazy<string[]>(() => UnicodeData.data14)},
            {0x15, new Lazy<string[]>(() => UnicodeData.data15)},
            {0x16, new Lazy<string[]>(() => UnicodeData.data16)},
            {0x17, new Lazy<string[]>(() => UnicodeData.data17)},
            {0x18, new Lazy<string[]>(() => UnicodeData.data18)},
            {0x19, new Lazy<string[]>(() => UnicodeData.data19)},
            {0x1a, new Lazy<string[]>(() => UnicodeData.data1a)},
            {0x1b, new Lazy<string[]>(() => UnicodeData.data1b)},
            {0x1c, new Lazy<string[]>(() => UnicodeData.data1c)},
            {0x1d, new Lazy<string[]>(() => UnicodeData.data1d)},
            {0x1e, new Lazy<string[]>(() => UnicodeData.data1e)},
            {0x1f, new Lazy<string[]>(() => UnicodeData.data1f)},
            {0x20, new Lazy<string[]>(() => UnicodeData.data20)},
            {0x21, new Lazy<string[]>(() => UnicodeData.data21)},
            {0x23, new Lazy<string[]>(() => UnicodeData.data23)},
            {0x24, new Lazy<string[]>(() => UnicodeData.data24)},
            {0x26, new Lazy<string[]>(() => UnicodeData.data26)},
            {0x27, new Lazy<string[]>(() => UnicodeData.data27)},
            {0x2c, new Lazy<string[]>(() => UnicodeData.data2c)},
            {0x2d, new Lazy<string[]>(() => UnicodeData.data2d)},
            {0x2e, new Lazy<string[]>(() => UnicodeData.data2e)},
            {0x2f, new Lazy<string[]>(() => UnicodeData.data2f)},
            {0x30, new Lazy<string[]>(() => UnicodeData.data30)},
            {0x31, new Lazy<string[]>(() => UnicodeData.data31)},
            {0x4d, new Lazy<string[]>(() => UnicodeData.data4d)},
            {0x4e, new Lazy<string[]>(() => UnicodeData.data4e)},
            {0x4f, new Lazy<string[]>(() => UnicodeData.data4f)},
            {0x50, new Lazy<string[]>(() => UnicodeData.data50)},
            {0x51, new Lazy<string[]>(() => UnicodeData.data51)},
            {0x52, new Lazy<string[]>(() => UnicodeData.data52)},
            {0x53, new Lazy<string[]>(() => UnicodeData.data53)},
            {0x54, new Lazy<string[]>(() => UnicodeData.data54)},
            {0x55, new Lazy<string[]>(() => UnicodeData.data55)},
            {0x56, new Lazy<string[]>(() => UnicodeData.data56)},
            {0x57, new Lazy<string[]>(() => UnicodeData.data57)},
            {0x58, new Lazy<string[]>(() => UnicodeData.data58)},
            {0x59, new Lazy<string[]>(() => UnicodeData.data59)},
            {0x5a, new Lazy<string[]>(() => UnicodeData.data5a)},
            {0x5b, new Lazy<string[]>(() => UnicodeData.data5b)},
            {0x5c, new Lazy<string[]>(() => UnicodeData.data5c)},
            {0x5d, new Lazy<string[]>(() => UnicodeData.data5d)},
            {0x5e, new Lazy<string[]>(() => UnicodeData.data5e)},
            {0x5f, new Lazy<string[]>(() => UnicodeData.data5f)},
            {0x63, new Lazy<string[]>(() => UnicodeData.data63)},
            {0x64, new Lazy<string[]>(() => UnicodeData.data64)},
            {0x65, new Lazy<string[]>(() => UnicodeData.data65)},
            {0x66, new Lazy<string[]>(() => UnicodeData.data66)},
            {0x67, new Lazy<string[]>(() => UnicodeData.data67)},
            {0x68, new Lazy<string[]>(() => UnicodeData.data68)},
            {0x69, new Lazy<string[]>(() => UnicodeData.data69)},
            {0x6a, new Lazy<string[]>(() => UnicodeData.data6a)},
            {0x6b, new Lazy<string[]>(() => UnicodeData.data6b)},
            {0x6c, new Lazy<string[]>(() => UnicodeData.data6c)},
            {0x6d, new Lazy<string[]>(() => UnicodeData.data6d)},
            {0x6e, new Lazy<string[]>(() => UnicodeData.data6e)},
            {0x6f, new Lazy<string[]>(() => UnicodeData.data6f)},
            {0x70, new Lazy<string[]>(() => UnicodeData.data70)},
            {0x78, new Lazy<string[]>(() => UnicodeData.data78)},
            {0x79, new Lazy<string[]>(() => UnicodeData.data79)},
            {0x7a, new Lazy<string[]>(() => UnicodeData.data7a)},
            {0x7b, new Lazy<string[]>(() => UnicodeData.data7b)},
            {0x7c, new Lazy<string[]>(() => UnicodeData.data7c)},
            {0x7d, new Lazy<string[]>(() => UnicodeData.data7d)},
            {0x7e, new Lazy<string[]>(() => UnicodeData.data7e)},
            {0x7f, new Lazy<string[]>(() => UnicodeData.data7f)},
            {0x80, new Lazy<string[]>(() => UnicodeData.data80)},
            {0x81, new Lazy<string[]>(() => UnicodeData.data81)},
            {0x82, new Lazy<string[]>(() => UnicodeData.data82)},
            {0x83, new Lazy<string[]>(() => UnicodeData.data83)},
            {0x87, new Lazy<string[]>(() => UnicodeData.data87)},
            {0x88, new Lazy<string[]>(() => UnicodeData.data88)},
            {0x8a, new Lazy<string[]>(() => UnicodeData.data8a)},
            {0x8b, new Lazy<string[]>(() => UnicodeData.data8b)},
            {0x8c, new Lazy<string[]>(() => UnicodeData.data8c)},
            {0x8d, new Lazy<string[]>(() => UnicodeData.data8d)},
            {0x8e, new Lazy<string[]>(() => UnicodeData.data8e)},
            {0x8f, new Lazy<string[]>(() => UnicodeData.data8f)},
            {0x90, new Lazy<string[]>(() => UnicodeData.data90)},
            {0xa8, new Lazy<string[]>(() => UnicodeData.dataa8)},
            {0xa9, new Lazy<string[]>(() => UnicodeData.dataa9)},
            {0xaa, new Lazy<string[]>(() => UnicodeData.dataaa)},
            {0xab, new Lazy<string[]>(() => UnicodeData.dataab)},
            {0xf9, new Lazy<string[]>(() => UnicodeData.dataf9)},
            {0xfe, new Lazy<string[]>(() => UnicodeData.datafe)},
        };
    /// <summary>
    /// Null and the empty string both return true. All stops at the first char above 0x7F, and
    /// surrogate halves are never ASCII.
    /// </summary>
    public static bool IsAscii(this string s)
    {
        return s == null || s.All(c => IsAscii(c));
    }
    public static bool IsAscii(this char c)
    {
        return IsAscii((int)c);
    }

    /// <summary>
    /// Shifting out the low seven bits leaves zero only for 0–127. For example, 0x7F &gt;&gt; 7 = 0
    /// is ASCII and 0x80 &gt;&gt; 7 = 1 is not. A negative value stays negative after the
    /// arithmetic shift, so it is not ASCII either.
    /// </summary>
    public static bool IsAscii(int utf32)
    {
        return (utf32 >> 7) == 0;
    }

    public static string Transliterate(this string s)
    {
        if (s == null) return null;
        // Null and pure-ASCII input come back as the same instance, with no builder allocated.
        if (s.IsAscii()) return s;
        // The capacity is only a starting size, because each replacement may be empty or longer
        // than the character it replaces.
        var sb = new StringBuilder(s.Length);
        s.Transliterate(sb);
        return sb.ToString();
    }

    /// <summary>
    /// Appends to the given builder without clearing it. It does not test s for null, so a null
    /// string throws at s.Length.
    /// </summary>
    public static void Transliterate(this string s, StringBuilder dst)
    {
        for (int pos = 0; pos < s.Length; pos++)
        {
            // ConvertToUtf32 joins a high and a low surrogate into one code point and throws
            // ArgumentException for an unpaired surrogate. That aborts the call, and the output
            // appended so far stays in dst.
            var utf32 = char.ConvertToUtf32(s, pos);
            // A supplementary code point used two chars, so the extra increment skips the low
            // surrogate. For example, in "a😀", pos 1 yields 0x1F600, pos becomes 2, and the loop
            // then makes it 3 and ends.
            if (utf32 > 0xffff) pos++;
            Transliterate(utf32, dst);
        }
    }

    public static void Transliterate(int utf32, StringBuilder dst)
    {
        // ASCII is appended as a single char without a table lookup. Every other code point goes
        // through Transliterate(int), whose result may be empty, several characters, or the
        // character itself.
        if (IsAscii(utf32)) dst.Append((char)utf32);
        else dst.Append(Transliterate(utf32));
    }

    /// <summary>
    /// Looks a code point up by its high bits and low byte. For example, U+00E9 gives block 0x00
    /// and index 0xE9 = 233, so the result is UnicodeData.data00[233] when that table has more than
    /// 233 entries.
    /// </summary>
    public static string Transliterate(int utf32)
    {
        // The unsigned shift keeps the high bits non-negative. For valid code points the block is
        // at most 0x10FFFF >>> 8 = 0x10FF, which fits in a short.
        short block = (short)(utf32 >>> 8);
        Lazy<string[]> table;
        if (blocks.TryGetValue(block, out table))
        {
            string[] lookup = table.Value;
            var utf8 = utf32 & 0xff;
            // A table shorter than 256 entries covers only the start of its block.
            if (lookup.Length > utf8) return lookup[utf8];
            // Code points past the end of a table map to an empty string, so they disappear from
            // the output.
            return string.Empty;
        }
        // Code points in blocks without a table come back as their own text, which is a surrogate
        // pair above 0xFFFF. ConvertFromUtf32 throws ArgumentOutOfRangeException for values that
        // are not Unicode scalar values, such as a lone surrogate passed in directly.
        return char.ConvertFromUtf32(utf32);
    }
    #endregion
}

using System;
using System.Security.Cryptography;
using System.Text;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Shared.SharedAbstractions
{
    /// <summary>
    /// This class uses cryptographically secure random number generator for best randomness quality.
    /// It should not be used if performance is critical and generated string quality doen't matter. 
    /// This implementation is 10x slower than Random.Next() call.
    /// <remarks>
    /// https://stackoverflow.com/a/1344258
    /// </remarks>
    /// </summary>
    public class RandomStringGenerator
    {
        private static readonly char[] chars = @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789"
            .ToCharArray();

        private static readonly int IntegerSize = 4;

        public static string GetUniqueKey(int size)
        {
            // Four random bytes are drawn per output character, so size 8 asks the generator for
            // 32 bytes.
            var data = new byte[IntegerSize * size];
            using var crypto = RandomNumberGenerator.Create();

            crypto.GetBytes(data);
            var result = new StringBuilder(size);
            for (var i = 0; i < size; i++)
            {
                var rnd = BitConverter.ToUInt32(data, i * IntegerSize);
                // Each unsigned 32-bit value is reduced modulo the 62 alphabet characters to pick
                // one index.
                var idx = rnd % chars.Length;

                result.Append(chars[idx]);
            }

            return result.ToString();
        }
    }
}

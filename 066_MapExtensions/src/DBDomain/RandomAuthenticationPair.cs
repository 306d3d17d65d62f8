/*
 * Builds a token and a numeric code from one shared cryptographic random source; both are fixed
 * once the object is constructed.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace DBDomain {

    /// <summary>Weak cryptpair token-code</summary>
    public class RandomAuthenticationPair {
        public readonly string Token;
        public readonly string Code;

        private static readonly RNGCryptoServiceProvider r = new RNGCryptoServiceProvider();

        public RandomAuthenticationPair(int codeLength = 6, int tokenBytesLength = 0x10) {
            // Token length must be 1 to 1023 bytes and code length 1 to 15 digits.
            if (tokenBytesLength <= 0 || tokenBytesLength >= 1024) throw new ArgumentException("Invalid value: " + tokenBytesLength,       nameof(tokenBytesLength));
            if (codeLength       <= 0 || codeLength       >= 16)   throw new ArgumentException("Invalid value: " + codeLength,          nameof(codeLength));

            var b = new byte[tokenBytesLength];
            r.GetBytes(b);
            // Each byte gives two uppercase hex characters, so the default 16 bytes make a
            // 32-character token.
            Token = string.Join("", b.Select(p => p.ToString("X2")));

            b = new byte[codeLength];
            r.GetBytes(b);
            // Each byte becomes one digit, its value mod 10: byte 237 gives 7.
            Code = string.Join("", b.Select(p => (p % 10).ToString()));
        }
    }
}

/*
 * Tests the encryptor and decryptor on memory streams, with keys derived by Rfc2898DeriveBytes
 * from a fixed salt and 1001 iterations.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using CryptoBo;
using Xunit;

namespace RainDoll.Tests
{
    public class CryptoOperationTests
    {
        /// <summary>
        /// Fixed so that one key always gives the same key and IV; MainFormTests uses it to build a
        /// file with a known salt.
        /// </summary>
        internal static readonly byte[] salt = { 1, 2, 3, 4, 5, 6, 7, 8 };

        internal static byte[] Encrypt(byte[] plain, string key)
        {
            var destination = new MemoryStream();
            new RijndaelEncryptor(new MemoryStream(plain), destination, new Rfc2898DeriveBytes(key, salt, 1001)).Operate();
            return destination.ToArray();
        }

        [Fact]
        public void WrongKeyThrowsAndDoesNotComplete()
        {
            // A thousand zero bytes are encrypted with one key and then decrypted with the key and
            // IV derived from another.
            var decryptor = new RijndaelDecryptor(new MemoryStream(Encrypt(new byte[1000], "right")), new MemoryStream(),
                new Rfc2898DeriveBytes("wrong", salt, 1001));
            bool completed = false;
            decryptor.Completed += (s, e) => completed = true;
            Assert.Throws<CryptographicException>(() => decryptor.Operate());
            Assert.False(completed);
        }

        [Fact]
        public void ProgressCountsAddUpToSourceLength()
        {
            // Read in chunks of 16384, 50000 bytes come as 16384, 16384, 16384 and 848, so there
            // is more than one event, none is zero, and they sum to 50000.
            var plain = new byte[50000];
            var counts = new List<int>();
            var encryptor = new RijndaelEncryptor(new MemoryStream(plain), new MemoryStream(),
                new Rfc2898DeriveBytes("key", salt, 1001));
            encryptor.BytesWritten += (s, e) => counts.Add(e.BytesWritten);
            encryptor.Operate();
            Assert.True(counts.Count > 1);
            Assert.DoesNotContain(0, counts);
            Assert.Equal(plain.Length, counts.Sum());
        }
    }
}

/*
 * Encrypts the source onto the destination; a decryptor built from the same password and salt
 * reverses it.
 */
using System.IO;
using System.Security.Cryptography;

namespace CryptoBo
{
    public class RijndaelEncryptor : CryptoOperation
    {
        public RijndaelEncryptor(Stream source, Stream destination, DeriveBytes passwordDeriver)
            : base(source, destination, passwordDeriver)
        {
        }

        protected override ICryptoTransform CreateTransform()
        {
            return rijndael.CreateEncryptor();
        }
    }
}

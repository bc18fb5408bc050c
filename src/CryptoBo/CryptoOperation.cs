using System;
using System.IO;
using System.Security.Cryptography;

namespace CryptoBo
{
    /// <summary>
    /// Reads a source stream to its end and writes it, transformed by Rijndael, onto a destination
    /// stream. The streams stay the caller's to dispose.
    /// </summary>
    public abstract class CryptoOperation
    {
        const int ChunkSize = 16384;
        readonly Stream source, destination;
        /// <summary>
        /// Keyed from the DeriveBytes, key first and IV second, so that an encryptor and a
        /// decryptor made from the same password and salt agree.
        /// </summary>
        protected readonly RijndaelManaged rijndael;

        /// <summary>
        /// Raised after each chunk with the number of source bytes that went in.
        /// </summary>
        public event EventHandler<StreamWriteEventArgs> BytesWritten;

        /// <summary>
        /// Raised once the final block is written; not raised when the operation fails.
        /// </summary>
        public event EventHandler Completed;

        protected CryptoOperation(Stream source, Stream destination, DeriveBytes passwordDeriver)
        {
            this.source = source;
            this.destination = destination;
            rijndael = new RijndaelManaged();
            rijndael.KeySize = 256;
            rijndael.Key = passwordDeriver.GetBytes(rijndael.KeySize / 8);
            rijndael.IV = passwordDeriver.GetBytes(rijndael.BlockSize / 8);
        }

        protected abstract ICryptoTransform CreateTransform();

        /// <summary>
        /// Does the whole job synchronously; a wrong key when decrypting throws
        /// CryptographicException.
        /// </summary>
        public void Operate()
        {
            using (var transform = CreateTransform())
            {
                // Not disposed, since that would close the destination.
                var cryptoStream = new CryptoStream(destination, transform, CryptoStreamMode.Write);
                byte[] buffer = new byte[ChunkSize];
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    cryptoStream.Write(buffer, 0, read);
                    if (BytesWritten != null)
                        BytesWritten(this, new StreamWriteEventArgs(read));
                }
                cryptoStream.FlushFinalBlock();
            }
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }
    }
}

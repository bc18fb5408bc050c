using System;

namespace CryptoBo
{
    public class StreamWriteEventArgs : EventArgs
    {
        public StreamWriteEventArgs(int bytesWritten)
        {
            BytesWritten = bytesWritten;
        }

        /// <summary>
        /// Number of source bytes that went into the operation
        /// </summary>
        public int BytesWritten { get; private set; }
    }
}

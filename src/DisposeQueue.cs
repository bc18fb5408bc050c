using System;
using System.Collections.Generic;

namespace RainDoll
{
    /// <summary>
    /// Queue of streams and other disposables owned by a running job; emptied when the job ends or
    /// fails.
    /// </summary>
    class DisposeQueue : Queue<IDisposable>
    {
        /// <summary>
        /// Disposes all remaining objects in the queue
        /// </summary>
        public void DisposeAll()
        {
            // Null entries are skipped, so enqueueing null is harmless.
            while (this.Count > 0)
            {
                var e = this.Dequeue();
                if (e != null)
                    e.Dispose();
            }
        }
    }
}

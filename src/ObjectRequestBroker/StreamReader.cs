/*
 * Holds a stream and a read buffer, optionally pinning the buffer for the reader's whole life, and
 * frees that pin through Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace ObjectRequestBroker
{
    internal partial class StreamReader : IDisposable
    {
        private System.IO.Stream _stream;
        /// <summary>
        /// A boxed GCHandle, or null when no pin is held; null also marks the pin as already freed.
        /// </summary>
        private ValueType _gcHandle;
        private byte[] _buffer;

        public StreamReader(System.IO.Stream stream, int bufferSize, [MarshalAs(UnmanagedType.U1)] bool pinEachRead)
        {
            this._stream = stream;
            this._buffer = new byte[bufferSize];
            this._gcHandle = null;
            if (!pinEachRead)
            {
                // With pinEachRead false, the buffer is pinned once here rather than on each read.
                this._gcHandle = GCHandle.Alloc(this._buffer, GCHandleType.Pinned);
            }
        }

        private void ado()
        {
            if (this._gcHandle != null)
            {
                ((GCHandle)this._gcHandle).Free();
                // Clearing the field turns a repeated call into a no-op instead of a second Free.
                this._gcHandle = null;
            }
        }

        ~StreamReader()
        {
            this.Dispose(false);
        }

        private void Release()
        {
            this.ado();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ado();
            }
            else
            {
                this.ado();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The pin is already released, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }
    }
}

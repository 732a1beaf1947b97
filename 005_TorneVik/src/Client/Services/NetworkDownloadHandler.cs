using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Collects a response body into a pooled 2 MB array. Only the first ReceivedLength bytes of
    /// ReceivedContent belong to the current request.
    /// </summary>
    public class NetworkDownloadHandler : DownloadHandlerScript, IDisposable
    {
        private class Buffer
        {
            internal readonly byte[] ChunkBuffer = new byte[256 * 1024];
            internal byte[] ReceivedContent = new byte[2*1024*1024];
        }

		private bool _isDisposed;
        private readonly Buffer _buffer;
		private static readonly Stack<Buffer> _availableBuffers = new Stack<Buffer>();

		/// These "Buffers" are what's sent to the native code to fill up. So one Buffer is one native HTTP request processing unit. Dealloc happens after
		/// the request is complete. Similar to the Andorid. The dynamically grown buffer (when a data packet is bigger than our initial buffer) ends up thrashing
		/// native memory by being reallocated every time we need it to be bigger.
		/// 
		/// This is also needed because we can't construct UnityWebRequest instances on a background thread reliably it turns out because they can invoke native code
		/// 
		/// If NetworkService starts taking multi-hundred megabyte packets it may end up having bad interactions with our app size budget if the client chooses not to
		/// deallocate, or if we end up doing too many simultaneous requests - we probably ought to pre-allocate no more than the number of concurrent requests.
		public static void Init()
		{
			// One buffer per allowed concurrent request. Stack.Pop throws on an empty stack, so
			// Init must run first, and no more handlers than this may be checked out at once.
			for (int i = 0; i < NetworkService.MaxNumberOfConcurrentApiRequests; ++i)
			{
				_availableBuffers.Push(new Buffer());
			}
		}

		public static NetworkDownloadHandler CheckoutHandler()
		{
			return new NetworkDownloadHandler(_availableBuffers.Pop());
		}

        private NetworkDownloadHandler(Buffer buffer)
            : base(buffer.ChunkBuffer)
        {
            this._buffer = buffer;
        }

        /// <summary>
        /// This is the whole pooled array, so bytes past ReceivedLength may be left over from an
        /// earlier request.
        /// </summary>
        public byte[] ReceivedContent
        {
            get { return _buffer.ReceivedContent; }
        }

        public int ReceivedLength { get; private set; }
        
		protected override byte[] GetData() { return null; }

        protected override bool ReceiveData(byte[] data, int dataLength) {
            if (data == null || data.Length < 1) {
                return false;
            }

            // Example: 2,000,000 bytes held plus a 200,000-byte chunk reaches the 2,097,152
            // capacity. The array grows to ceil(2,200,000 × 1.5) = 3,300,000. The larger array
            // stays in the pool for later requests.
            if (ReceivedLength + dataLength >= _buffer.ReceivedContent.Length) {
                Debug.LogWarning("Expanding network receive buffer due to large message; consider larger default");

                byte[] tmp = new byte[_buffer.ReceivedContent.Length];
                Array.Copy(_buffer.ReceivedContent, tmp, _buffer.ReceivedContent.Length);

                _buffer.ReceivedContent = new byte[Mathf.CeilToInt((ReceivedLength + dataLength) * 1.5f)];
                Array.Copy(tmp, _buffer.ReceivedContent, ReceivedLength);
            }

            Array.Copy(data, 0, _buffer.ReceivedContent, ReceivedLength, dataLength);
            ReceivedLength += dataLength;
            return true;
        }

        protected override void CompleteContent() { }

		protected override void ReceiveContentLength(int contentLength) {
			// A declared length of 3,000,000 allocates 4,500,000 bytes up front. Nothing is
			// copied, so this relies on arriving before any data.
			if (contentLength > _buffer.ReceivedContent.Length) {
				_buffer.ReceivedContent = new byte[Mathf.CeilToInt(contentLength * 1.5f)];
			}
		}

        public void Dispose()
        {
			// The flag makes sure the buffer goes back to the pool only once, even if Dispose is
			// called twice.
			if (!_isDisposed)
			{
				_isDisposed = true;
				_availableBuffers.Push(_buffer);
				base.Dispose();
			}
        }
    }
}

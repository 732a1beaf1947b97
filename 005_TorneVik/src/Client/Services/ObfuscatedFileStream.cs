using System;
using System.IO;
using UnityEngine;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public class ObfuscatedFileStream : FileStream
    {
        private ObfuscatedFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
        {
        }

        public static ObfuscatedFileStream Write(string path)
        {
            return new ObfuscatedFileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        public static ObfuscatedFileStream Read(string path)
        {
            return new ObfuscatedFileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public override IAsyncResult BeginRead(byte[] array, int offset, int numBytes, AsyncCallback userCallback, object stateObject)
        {
            // Async reads are refused, so no read bypasses the transform in Read.
            throw new NotSupportedException();
        }

        public override int Read(byte[] array, int offset, int count)
        {
            // Only the bytes actually read are transformed; total may be below count, or 0 at the
            // end of the file.
            int total = base.Read(array, offset, count);
            ObfuscatorUtility.Obfuscate(array, offset, total);
            return total;
        }

        public override int ReadByte()
        {
            int value = base.ReadByte();
            // The -1 end-of-stream marker is passed through untransformed.
            if (value < 0)
            {
                return value;
            }
            return ObfuscatorUtility.Obfuscate((byte)value);
        }

        public override void Write(byte[] array, int offset, int count)
        {
            // The range is transformed before base.Write, so the file receives transformed bytes.
            ObfuscatorUtility.Obfuscate(array, offset, count);
            base.Write(array, offset, count);
        }

        public override void WriteByte(byte value)
        {
            base.WriteByte(ObfuscatorUtility.Obfuscate(value));
        }

        public override IAsyncResult BeginWrite(byte[] array, int offset, int numBytes, AsyncCallback userCallback, object stateObject)
        {
            // Async writes are refused for the same reason as BeginRead.
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            // The base dispose runs first so the file is flushed and closed before the sync is
            // requested.
            base.Dispose(disposing);

            if (Application.platform == RuntimePlatform.WebGLPlayer && !Application.isEditor)
            {
                // Syncs the individual file stream with the IndexedDB so files are persistent in-between browser sessions
                Application.ExternalEval("FS.syncfs(false, function (err) {});");
            }
        }
    }
}

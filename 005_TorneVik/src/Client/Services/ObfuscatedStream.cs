using System.IO;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    ///     A basic stream with obfuscation capability for the stream of data read and written.
    /// </summary>
    public class ObfuscatedStream : MemoryStream
    {
        /// <summary>
        ///     Initializes an empty, expandable <see cref="MemoryStream" />.
        /// </summary>
        public ObfuscatedStream()
        {
        }

        /// <summary>
        ///     Initializes a <see cref="MemoryStream" /> based on a byte array with properties specifying whether the stream can
        ///     be written.
        /// </summary>
        public ObfuscatedStream(byte[] bytes, int index, int count)
            : base(bytes, index, count)
        {
        }

        /// <summary>
        ///     Reads a block of bytes from the stream and writes the data in a given buffer.
        /// </summary>
        /// <returns>
        ///     Returns a <see cref="System.Int32" /> containing the total number of bytes read into the buffer.
        /// </returns>
        /// <param name="buffer">When this method returns, it holds an array of bytes of which is the first byte ...</param>
        /// <param name="offset">The zero-based byte offset of the data to read.</param>
        /// <param name="count">The number of bytes to be read of the current stream.</param>
        public override int Read(byte[] buffer, int offset, int count)
        {
            var total = base.Read(buffer, offset, count);
            // Transforms only the count returned, never the full requested length.
            ObfuscatorUtility.Obfuscate(buffer, offset, total);
            return total;
        }

        /// <summary>
        ///     Reads a byte from a stream and advances the position within the stream by one byte, or returns -1 if at the end of
        ///     the stream.
        /// </summary>
        public override int ReadByte()
        {
            var value = base.ReadByte();
            if (value < 0)
            {
                // Keeps -1 as the end-of-stream signal rather than transforming it into a byte.
                return value;
            }
            return ObfuscatorUtility.Obfuscate((byte)value);
        }

        /// <summary>
        ///     Writes a block of bytes to the stream using data read from a buffer.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // The caller's array is modified in place before copying, and it is not restored
            // afterward.
            ObfuscatorUtility.Obfuscate(buffer, offset, count);
            base.Write(buffer, offset, count);
        }

        /// <summary>
        ///     Writes a byte to the stream and advances the current position within this stream by one byte.
        /// </summary>
        public override void WriteByte(byte value)
        {
            // Single bytes use the same transform as the bulk path, so mixing both calls stays
            // consistent.
            base.WriteByte(ObfuscatorUtility.Obfuscate(value));
        }
    }
}

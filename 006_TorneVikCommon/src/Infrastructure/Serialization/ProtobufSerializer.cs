/*
 * Implements ISerializer over a protobuf-net TypeModel supplied by the caller. Every byte-array
 * Deserialize overload funnels into the length-bounded one, while the stream overload passes
 * straight to the model. Serialize either writes into a caller's stream or into a new MemoryStream
 * returned as an array, and both reject a null object.
 */
using System;
using System.IO;
using ProtoBuf.Meta;

namespace TorneVik.Common.Infrastructure.Serialization
{
	public class ProtobufSerializer : ISerializer
	{
		private readonly TypeModel _protoBufSerializer;
		
		public override string ToString()
		{
			return String.Format("[ProtobufSerializer: TypeModel={0}]", _protoBufSerializer);
		}
		
		public ProtobufSerializer(TypeModel protoBufSerializer)
		{
			_protoBufSerializer = protoBufSerializer;
		}

        public string MimeType
        {
            get { return "application/x-protobuf"; }
        }

		public object Deserialize(byte[] data, Type type)
		{
			return Deserialize(data, data.Length, type);
		}

		public T Deserialize<T>(byte[] data)
		{
			return Deserialize<T>(data, data.Length);
		}

		public T Deserialize<T>(Stream stream)
        {
            return (T)_protoBufSerializer.Deserialize(stream, null, typeof(T));
		}

		/// <summary>
		/// Only the first length bytes are read, so a buffer longer than the message can be passed;
		/// a length beyond data.Length makes the MemoryStream constructor throw.
		/// </summary>
		public object Deserialize(byte[] data, int length, Type type)
		{
			using (var stream = new MemoryStream(data, 0, length))
			{
				return _protoBufSerializer.Deserialize(stream, null, type); 
			}
		}

		public T Deserialize<T>(byte[] data, int length)
		{
			return (T)Deserialize(data, length, typeof(T));
		}

		public byte[] Serialize(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			using (var stream = new MemoryStream())
			{
				Serialize(stream, obj);
                return stream.ToArray();
			}
		}

        public void Serialize(Stream stream, object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            
			_protoBufSerializer.Serialize(stream, obj);
		}
	}
}

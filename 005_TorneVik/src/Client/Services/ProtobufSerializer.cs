/*
 * Adapts a protobuf-net TypeModel to the serializer interface. Byte-array overloads wrap the given
 * span in a MemoryStream and defer to the model's Deserialize with an explicit type. Serialization
 * writes the model's output into a stream, using a fresh MemoryStream when bytes are wanted.
 */
using System;
using System.IO;
using ProtoBuf.Meta;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Protocol buffer serializer built on a TypeModel.
	/// </summary>
	public class ProtobufSerializer : ISerializer
	{
		private readonly TypeModel _protoBufSerializer;

		public override string ToString()
		{
			return string.Format("[ProtobufSerializer: TypeModel={0}]", _protoBufSerializer);
		}

		internal ProtobufSerializer(TypeModel protoBufSerializer)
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
			return (T) _protoBufSerializer.Deserialize(stream, null, typeof(T));
		}

		public object Deserialize(byte[] data, int length, Type type)
		{
			// Only the first length bytes are read, so a buffer longer than the message is fine.
			using (var stream = new MemoryStream(data, 0, length))
			{
				return _protoBufSerializer.Deserialize(stream, null, type);
			}
		}

		public T Deserialize<T>(byte[] data, int length)
		{
			return (T) Deserialize(data, length, typeof (T));
		}

		public byte[] Serialize(object obj)
		{
			// Null is rejected with ArgumentNullException here and again in the stream overload.
			if (obj == null) throw new ArgumentNullException("obj");

			using (var stream = new MemoryStream())
			{
				Serialize(stream, obj);

				// ToArray returns only the bytes written, not the stream's whole internal buffer.
				return stream.ToArray();
			}
		}

		public void Serialize(Stream stream, object obj)
		{
			if (obj == null) throw new ArgumentNullException("obj");

			_protoBufSerializer.Serialize(stream, obj);
		}
	}
}

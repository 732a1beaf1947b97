/*
 * Implements the serializer interface over UTF-8 JSON text using the Json helper. Byte and stream
 * overloads decode to a string and funnel into the string-based methods. Serialization goes the
 * other way, from object to JSON string to UTF-8 bytes.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public class MiniJsonSerializer : IJsonSerializer
	{
		public string MimeType
		{
			get { return "application/json"; }
		}

		public object Deserialize(byte[] data, Type type)
		{
			return Deserialize(data, data.Length, type);
		}

		public object Deserialize(byte[] data, int length, Type type)
		{
			string json = System.Text.Encoding.UTF8.GetString(data, 0, length);
			return Deserialize(json, type);
		}

		public T Deserialize<T>(byte[] data)
		{
			return Deserialize<T>(data, data.Length);
		}

		public T Deserialize<T>(byte[] data, int length)
		{
			string json = System.Text.Encoding.UTF8.GetString(data, 0, length);
			return Deserialize<T>(json);
		}

		public byte[] Serialize(object obj)
		{
			string json = SerializeToString(obj);
			return System.Text.Encoding.UTF8.GetBytes(json);
		}

		public void Serialize(System.IO.Stream stream, object obj)
		{
			var bytesToWrite = Serialize(obj);
			stream.Write(bytesToWrite, 0, bytesToWrite.Length);
		}

		public T Deserialize<T>(System.IO.Stream stream)
		{
			// The buffer is sized from the stream's total Length, which a non-seekable stream
			// cannot report.
			byte[] bytes = new byte[stream.Length];
			stream.Read(bytes, 0, bytes.Length);

			return Deserialize<T>(bytes, bytes.Length);
		}

		public T Deserialize<T>(string json)
		{
			// The parsed value is cast straight to T, so the call throws when the JSON shape
			// doesn't match, such as an array requested as a dictionary.
			return (T)Json.Deserialize(json);
		}

		public string SerializeToString(object obj)
		{
			return Json.Serialize(obj);
		}

		public object Deserialize(string json, Type type)
		{
			return Json.Deserialize(json);
		}

		public Dictionary<string, object> DeserializeMetadata(string metadata)
		{
			// A null parse result becomes an empty dictionary so callers need not check.
			return Deserialize<Dictionary<string, object>>(metadata) ?? new Dictionary<string, object>();
		}
	}
}

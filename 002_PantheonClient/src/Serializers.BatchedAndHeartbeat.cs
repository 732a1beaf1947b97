/*
 * Protocol Buffers serializers (protobuf-net) for batched requests and responses, heartbeat
 * replies, the plain and heartbeat-carrying Response envelopes, the HttpMethod enum and
 * ContentItem. Each Write emits a type's fields in ascending field-number order, and each Read
 * loops over field headers until the message or sub-item ends, dispatching on the field number.
 * Nested values go through the Read/Write overload for their type, bracketed by
 * StartSubItem/EndSubItem so the length prefix and end boundary stay matched. Readers accept an
 * existing instance and merge into it, or build one lazily on the first field, so the caller picks
 * between merge and fresh decode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
namespace Pantheon.Client
{
	
	public sealed partial class Serializers : TypeModel
	{
		/// <summary>
		/// Decodes a BatchedRequest: field 1 MethodName, 2 Method, 3 Content bytes, 4 Headers, 5
		/// QueryParams; unknown fields are skipped. A null instance yields a new object; a non-null
		/// one is merged into, so lists and maps gain entries rather than being replaced.
		/// </summary>
		private static global::TorneVik.Common.BatchedRequest Read(global::TorneVik.Common.BatchedRequest instance, global::ProtoBuf.ProtoReader source)
		{
			// Declared outside the loop, so an out-of-range value that does not stop the read
			// would leave Method at its default, Get.
			global::TorneVik.Common.HttpMethod tmpMethod1 = default(global::TorneVik.Common.HttpMethod);
			int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the message or of the current sub-item,
			// which ends the loop.
			while((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				string tmpMethodName;
				switch (fieldNumber)
				{
				case 1:
					// Every branch creates the object before touching it, and NoteObject registers
					// it with the reader so reference tracking sees it before any nested reads.
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					tmpMethodName = source.ReadString();
					// A null string leaves the existing MethodName unchanged, which matters when
					// merging into a supplied instance.
					if (tmpMethodName != null) instance.MethodName = tmpMethodName;
					break;
				case 2:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					int tmpMethodValue = source.ReadInt32();
					// The raw integer is cast and matched against the enum's own numeric values,
					// unlike the standalone HttpMethod reader, which maps the wire numbers 0 to 5
					// explicitly.
					switch ((global::TorneVik.Common.HttpMethod)tmpMethodValue)
					{
				case global::TorneVik.Common.HttpMethod.Get:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Get;
						break;
				case global::TorneVik.Common.HttpMethod.Delete:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Delete;
						break;
				case global::TorneVik.Common.HttpMethod.Head:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Head;
						break;
				case global::TorneVik.Common.HttpMethod.Options:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Options;
						break;
				case global::TorneVik.Common.HttpMethod.Post:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Post;
						break;
				case global::TorneVik.Common.HttpMethod.Put:
						tmpMethod1 = global::TorneVik.Common.HttpMethod.Put;
						break;
				default:
						// Any other value is reported through the reader's enum exception,
						// carrying the offending number.
						source.ThrowEnumException(typeof(global::TorneVik.Common.HttpMethod), tmpMethodValue);
						break;
					}
					instance.Method = tmpMethod1;
					break;
				case 3:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Reuses the instance's existing list so new bytes are appended; save_Content
					// records whether a fresh list must be assigned back at the end.
					global::System.Collections.Generic.List<byte> var_Content = instance.Content;
					bool save_Content = var_Content == null;
					if (save_Content)
					{
						var_Content = new global::System.Collections.Generic.List<byte>();
					}
					// Repeated scalars arrive either unpacked (one header per byte) or packed (one
					// length-delimited block), and the wire type of the header just read tells
					// which.
					if(source.WireType != global::ProtoBuf.WireType.String)
					{
						// Keeps the current field number so TryReadFieldHeader consumes only
						// consecutive headers for the same field; for example, three unpacked
						// field-3 entries in a row give three Add calls in this one pass.
						int count = source.FieldNumber;
						do
						{
							// Each byte travels as a varint and is narrowed to a byte; values
							// above 255 keep only their low 8 bits.
							var_Content.Add((byte)source.ReadByte());
						}
						while(source.TryReadFieldHeader(count));
					}
					else
					{
						// Packed form: the token bounds the block, and HasSubValue stays true
						// until its declared length is consumed.
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
						{
							var_Content.Add((byte)source.ReadByte());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					// Assigned back only when the list was created here; an existing list was
					// already filled in place.
					if (save_Content) instance.Content = var_Content;
					break;
				case 4:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Same merge pattern as Content: an existing dictionary is extended, not
					// replaced.
					global::System.Collections.Generic.Dictionary<string, string> var_Headers = instance.Headers;
					bool save_Headers = var_Headers == null;
					if (save_Headers)
					{
						var_Headers = new global::System.Collections.Generic.Dictionary<string, string>();
					}
					// Each map entry is its own field-4 sub-message, so the loop keeps going while
					// consecutive headers carry the same field number.
					int count_Headers = source.FieldNumber;
					do
					{
						global::ProtoBuf.SubItemToken token_Headers = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// The pair is decoded by the KeyValuePair overload inside its own
						// sub-item; the ICollection Add that follows throws if the key is already
						// in the dictionary, so a repeated key, including one already present on a
						// merged instance, fails the read.
						global::System.Collections.Generic.KeyValuePair<string, string> item_Headers = Read(new global::System.Collections.Generic.KeyValuePair<string, string>(), source);
						global::ProtoBuf.ProtoReader.EndSubItem(token_Headers, source);
						((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)var_Headers).Add(item_Headers);
					}
					while (source.TryReadFieldHeader(count_Headers));
					if (save_Headers) instance.Headers = var_Headers;
					break;
				case 5:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// QueryParams uses the same map-entry loop as Headers, on field 5.
					global::System.Collections.Generic.Dictionary<string, string> var_QueryParams = instance.QueryParams;
					bool save_QueryParams = var_QueryParams == null;
					if (save_QueryParams)
					{
						var_QueryParams = new global::System.Collections.Generic.Dictionary<string, string>();
					}
					int count_QueryParams = source.FieldNumber;
					do
					{
						global::ProtoBuf.SubItemToken token_QueryParams = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::System.Collections.Generic.KeyValuePair<string, string> item_QueryParams = Read(new global::System.Collections.Generic.KeyValuePair<string, string>(), source);
						global::ProtoBuf.ProtoReader.EndSubItem(token_QueryParams, source);
						((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)var_QueryParams).Add(item_QueryParams);
					}
					while (source.TryReadFieldHeader(count_QueryParams));
					if (save_QueryParams) instance.QueryParams = var_QueryParams;
					break;
				default:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Unknown field numbers are skipped, so newer senders with extra fields can
					// still be read.
					source.SkipField();
					break;
				}
			}
			// An empty message never enters the switch; this still returns a non-null, registered
			// object.
			if (instance == null) { instance = new global::TorneVik.Common.BatchedRequest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
			return instance;
		}
		
		/// <summary>
		/// Encodes a BatchedResponse: field 1 Error as a sub-message, 2 IsSuccess, 3 Trace, and 101
		/// Data as repeated byte arrays.
		/// </summary>
		private static void Write(global::TorneVik.Common.BatchedResponse instance, global::ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted; a derived instance is rejected instead of being
			// written with the base schema.
			if (instance.GetType() != typeof(global::TorneVik.Common.BatchedResponse))
			ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.BatchedResponse), instance.GetType());
			global::TorneVik.Common.Error var_Error = instance.Error;
			if(var_Error != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem reserves the length prefix that EndSubItem fills once the nested
				// Error has been written.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, dest);
				Write(var_Error, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			// IsSuccess is written even when false, unlike the reference fields, which are omitted
			// when null.
			bool var_IsSuccess = instance.IsSuccess;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, dest);
			string var_Trace = instance.Trace;
			if(var_Trace != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Trace, dest);
			}
			global::System.Collections.Generic.List<byte[]> var_Data = instance.Data;
			if(var_Data != null)
			{
				global::System.Collections.Generic.List<byte[]> collection = var_Data;
				// Each array becomes its own field-101 length-delimited entry; an empty list
				// writes nothing, so the reader sees Data as absent.
				foreach(global::System.Byte[] item in collection)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteBytes(item, dest);
				}
			}
		}
		/// <summary>
		/// Decodes a BatchedResponse with the same lazy-create and merge rules as the request
		/// reader.
		/// </summary>
		private static global::TorneVik.Common.BatchedResponse Read(global::TorneVik.Common.BatchedResponse instance, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// The existing Error is handed to the nested reader, so a second field-1
					// occurrence merges into the first.
					global::TorneVik.Common.Error var_Error = instance.Error;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Error tmpvar_Error = Read(var_Error, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					// Only a non-null result replaces Error, keeping the merged object.
					if (tmpvar_Error != null) instance.Error = tmpvar_Error;
					break;
				case 2:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					bool tmpvar_IsSuccess = source.ReadBoolean();
					instance.IsSuccess = tmpvar_IsSuccess;
					break;
				case 3:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string tmpvar_Trace = source.ReadString();
					if (tmpvar_Trace != null) instance.Trace = tmpvar_Trace;
					break;
				case 101:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					global::System.Collections.Generic.List<byte[]> var_Data = instance.Data;
					bool save_Data = var_Data == null;
					if (save_Data)
					{
						var_Data = new global::System.Collections.Generic.List<byte[]>();
					}
					// Consecutive field-101 entries are collected in one pass; entries split by
					// another field are still appended on a later pass.
					int count_Data = source.FieldNumber;
					do
					{
						// AppendBytes with null allocates a new array per entry, so list elements
						// never share a buffer.
						var_Data.Add(global::ProtoBuf.ProtoReader.AppendBytes(null, source));
					}
					while (source.TryReadFieldHeader(count_Data));
					if (save_Data) instance.Data = var_Data;
					break;
				default:
					if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.SkipField();
					break;
				}
			}
			if (instance == null) { instance = new global::TorneVik.Common.BatchedResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
			return instance;
		}

		/// <summary>
		/// Encodes a HeartbeatResponse: field 1 Time, 2 MachineName, 3 Version.
		/// </summary>
		private static void Write(global::TorneVik.Common.HeartbeatResponse instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.HeartbeatResponse))
			ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.HeartbeatResponse), instance.GetType());
			global::System.DateTime var_Time = instance.Time;
			// Time is always written and uses the String wire type, because BclHelpers encodes a
			// DateTime as a small nested message rather than a scalar.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.BclHelpers.WriteDateTime(var_Time, dest);
			string var_MachineName = instance.MachineName;
			if(var_MachineName != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_MachineName, dest);
			}
			string var_Version = instance.Version;
			if(var_Version != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Version, dest);
			}
		}
		/// <summary>
		/// Decodes a HeartbeatResponse with the file's usual lazy-create, skip-unknown and merge
		/// behavior.
		/// </summary>
		private static global::TorneVik.Common.HeartbeatResponse Read(global::TorneVik.Common.HeartbeatResponse instance, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					if (instance == null) { instance = new global::TorneVik.Common.HeartbeatResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// ReadDateTime consumes the nested DateTime message that WriteDateTime
					// produced under field 1.
					global::System.DateTime tmpvar_Time = global::ProtoBuf.BclHelpers.ReadDateTime(source);
					instance.Time = tmpvar_Time;
					break;
				case 2:
					if (instance == null) { instance = new global::TorneVik.Common.HeartbeatResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string tmpvar_MachineName = source.ReadString();
					if (tmpvar_MachineName != null) instance.MachineName = tmpvar_MachineName;
					break;
				case 3:
					if (instance == null) { instance = new global::TorneVik.Common.HeartbeatResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string tmpvar_Version = source.ReadString();
					if (tmpvar_Version != null) instance.Version = tmpvar_Version;
					break;
				default:
					if (instance == null) { instance = new global::TorneVik.Common.HeartbeatResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.SkipField();
					break;
				}
			}
			if (instance == null) { instance = new global::TorneVik.Common.HeartbeatResponse(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
			return instance;
		}
		
		/// <summary>
		/// Encodes the generic envelope carrying a HeartbeatResponse: the same fields 1 to 3 as the
		/// plain Response, plus Data under field 101 as a nested message.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse> instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>))
			ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>), instance.GetType());
			global::TorneVik.Common.Error var_Error = instance.Error;
			if(var_Error != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, dest);
				Write(var_Error, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			bool var_IsSuccess = instance.IsSuccess;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, dest);
			string var_Trace = instance.Trace;
			if(var_Trace != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Trace, dest);
			}
			global::TorneVik.Common.HeartbeatResponse var_Data = instance.Data;
			if(var_Data != null)
			{
				// Data is written only when present, so a response without a payload carries no
				// field 101 at all.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(var_Data, dest);
				Write(var_Data, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Decodes the heartbeat envelope; fields 1 to 3 follow the plain Response reader, and 101
		/// is delegated to the HeartbeatResponse reader.
		/// </summary>
		private static global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse> instance, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					global::TorneVik.Common.Error var_Error = instance.Error;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Error tmpvar_Error = Read(var_Error, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (tmpvar_Error != null) instance.Error = tmpvar_Error;
					break;
				case 2:
					if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					bool tmpvar_IsSuccess = source.ReadBoolean();
					instance.IsSuccess = tmpvar_IsSuccess;
					break;
				case 3:
					if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string tmpvar_Trace = source.ReadString();
					if (tmpvar_Trace != null) instance.Trace = tmpvar_Trace;
					break;
				case 101:
					if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					global::TorneVik.Common.HeartbeatResponse var_Data = instance.Data;
					// token is the variable declared in the field-1 branch; switch sections share
					// one scope, and it is reassigned here before use.
					token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing Data is passed in, so repeated field-101 entries merge into one
					// HeartbeatResponse.
					global::TorneVik.Common.HeartbeatResponse tmpvar_Data = Read(var_Data, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (tmpvar_Data != null) instance.Data = tmpvar_Data;
					break;
				default:
					if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.SkipField();
					break;
				}
			}
			if (instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.HeartbeatResponse>(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
			return instance;
		}

		
		/// <summary>
		/// Writes the enum as field 1 with a fixed wire number per member: Get 0, Delete 1, Head 2,
		/// Options 3, Post 4, Put 5.
		/// </summary>
		private static void Write(global::TorneVik.Common.HttpMethod instance, global::ProtoBuf.ProtoWriter dest)
		{
			// The header is written before the switch, so any value that reaches the default
			// branch already has a header on the stream.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			switch (instance)
			{
			case global::TorneVik.Common.HttpMethod.Get:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
				break;
			case global::TorneVik.Common.HttpMethod.Delete:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
				break;
			case global::TorneVik.Common.HttpMethod.Head:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
				break;
			case global::TorneVik.Common.HttpMethod.Options:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
				break;
			case global::TorneVik.Common.HttpMethod.Post:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
				break;
			case global::TorneVik.Common.HttpMethod.Put:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance);
				break;
			}
		}
		/// <summary>
		/// Reads one integer and maps it back through the same table the writer uses; for example,
		/// 4 becomes Post. The incoming instance is ignored because an enum value carries nothing
		/// to merge.
		/// </summary>
		private static global::TorneVik.Common.HttpMethod Read(global::TorneVik.Common.HttpMethod instance, global::ProtoBuf.ProtoReader source)
		{
			int value = source.ReadInt32();
			switch (value)
			{
				case 0: return global::TorneVik.Common.HttpMethod.Get;
				case 1: return global::TorneVik.Common.HttpMethod.Delete;
				case 2: return global::TorneVik.Common.HttpMethod.Head;
				case 3: return global::TorneVik.Common.HttpMethod.Options;
				case 4: return global::TorneVik.Common.HttpMethod.Post;
				case 5: return global::TorneVik.Common.HttpMethod.Put;
				// The return after the enum exception only satisfies the compiler's requirement
				// that every path return a value.
				default: source.ThrowEnumException(typeof(global::TorneVik.Common.HttpMethod), value); return default(global::TorneVik.Common.HttpMethod);
			}
		}

		/// <summary>
		/// Encodes the payload-free Response envelope with fields 1 Error, 2 IsSuccess and 3 Trace;
		/// the exact-type check keeps a Response&lt;T&gt; from being written through this overload.
		/// </summary>
		private static void Write(global::TorneVik.Common.Response instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.Response))
			ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response), instance.GetType());
			global::TorneVik.Common.Error var_Error = instance.Error;
			if(var_Error != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(var_Error, dest);
				Write(var_Error, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			bool var_IsSuccess = instance.IsSuccess;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(var_IsSuccess, dest);
			string var_Trace = instance.Trace;
			if(var_Trace != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Trace, dest);
			}
		}
		/// <summary>
		/// Decodes the plain Response with the file's usual merge rules.
		/// </summary>
		private static global::TorneVik.Common.Response Read(global::TorneVik.Common.Response instance, global::ProtoBuf.ProtoReader source)
		{
			int fieldNumber;
			while((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					if (instance == null) { instance = new global::TorneVik.Common.Response(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					global::TorneVik.Common.Error var_Error = instance.Error;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::TorneVik.Common.Error tmpvar_Error = Read(var_Error, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (tmpvar_Error != null) instance.Error = tmpvar_Error;
					break;
				case 2:
					if (instance == null) { instance = new global::TorneVik.Common.Response(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					bool tmpvar_IsSuccess = source.ReadBoolean();
					instance.IsSuccess = tmpvar_IsSuccess;
					break;
				case 3:
					if (instance == null) { instance = new global::TorneVik.Common.Response(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string tmpvar_Trace = source.ReadString();
					if (tmpvar_Trace != null) instance.Trace = tmpvar_Trace;
					break;
				default:
					if (instance == null) { instance = new global::TorneVik.Common.Response(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Fields this type does not declare, such as a 101 payload, are skipped here,
					// so a payload-carrying message read as a plain Response loses its data.
					source.SkipField();
					break;
				}
			}
			if (instance == null) { instance = new global::TorneVik.Common.Response(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
			return instance;
		}
		
		/// <summary>
		/// Encodes a ContentItem: strings under fields 1, 2 and 4 to 6, Metadata pairs under 3, and
		/// two integers under 7 and 8.
		/// </summary>
		private static void Write(global::TorneVik.Common.ContentItem instance, global::ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::TorneVik.Common.ContentItem))
			ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ContentItem), instance.GetType());
			string var_Item = instance.Item;
			if(var_Item != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Item, dest);
			}
			string var_Url = instance.Url;
			if(var_Url != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_Url, dest);
			}
			global::System.Collections.Generic.Dictionary<string, string> var_Metadata = instance.Metadata;
			if(var_Metadata != null)
			{
				global::System.Collections.Generic.Dictionary<string, string> collection = var_Metadata;
				// Each dictionary entry becomes a separate field-3 sub-message; the order follows
				// the dictionary's enumeration order.
				foreach(global::System.Collections.Generic.KeyValuePair<System.String, System.String> item in collection)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
					// Passing null as the tracked object starts a plain length-delimited sub-item
					// for the key/value pair.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(item, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
			string var_ThumbnailSmallUrl = instance.ThumbnailSmallUrl;
			if(var_ThumbnailSmallUrl != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_ThumbnailSmallUrl, dest);
			}
			string var_ThumbnailMediumUrl = instance.ThumbnailMediumUrl;
			if(var_ThumbnailMediumUrl != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_ThumbnailMediumUrl, dest);
			}
			string var_ThumbnailLargeUrl = instance.ThumbnailLargeUrl;
			if(var_ThumbnailLargeUrl != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(var_ThumbnailLargeUrl, dest);
			}
			// TimeStamp and ContentSizeBytes are value types, so both are written every time, zero
			// included, as varints.
			int var_TimeStamp = instance.TimeStamp;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(var_TimeStamp, dest);
			long var_ContentSizeBytes = instance.ContentSizeBytes;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(var_ContentSizeBytes, dest);
		}
	}
	
}

/*
 * Converts club chat messages, chat events, buffs, buff manifests and the Response wrappers around
 * ClubChatDto and BuffDto to and from the protobuf wire format, with one Write and one Read
 * overload per type. Each Write checks the exact runtime type, then emits fields in ascending
 * number order and omits null references. Nested objects and dictionary entries go into
 * length-prefixed sub-items bracketed by StartSubItem and EndSubItem, and are handed to the
 * matching Write overload. Each Read loops over field headers until none remain, creates its
 * target only when needed, merges into any instance passed in, and skips unknown fields. Readers
 * call each other for nested types, so a Response read descends into the ClubChatDto or BuffDto
 * reader, and a manifest read descends through key-value readers into BuffDto.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
using TorneVik.Common.Modules.ClubChat;
using TorneVik.Common.Modules.ClubChat.PusherEvents;
using TorneVik.Common.Modules.Clubs;

namespace Pantheon.Client {
    public sealed partial class Serializers : TypeModel {
        /// <summary>
        /// Writes a ClubChatDto as three fields: 1 TimeStamp, 2 PlayerId, 3 Message. The instance
        /// must be non-null, because GetType is called on it before anything else. An instance
        /// whose runtime type is a subclass is passed to ThrowUnexpectedSubtype rather than having
        /// its extra members written.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.ClubChat.ClubChatDto instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Modules.ClubChat.ClubChatDto)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.ClubChat.ClubChatDto), instance.GetType());
				// TimeStamp is a non-nullable DateTime, so field 1 is written on every call.
				// BclHelpers encodes it as a nested length-delimited value, which is why the
				// header uses WireType.String and why Read must decode it with
				// BclHelpers.ReadDateTime rather than a plain integer read.
				global::System.DateTime value = instance.TimeStamp;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				BclHelpers.WriteDateTime(value, dest);
				// PlayerId is always written as a varint, including zero. For example, PlayerId
				// 300 becomes two bytes after the field header, while a negative id takes the full
				// ten-byte varint that protobuf uses for negative int32 values.
				int value2 = instance.PlayerId;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(value2, dest);
				// A null Message leaves field 3 out entirely, so on the reading side Message keeps
				// whatever value the target instance already had.
				string fieldValue = instance.Message;
				if (fieldValue != null) {
				    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				    ProtoWriter.WriteString((string)fieldValue, dest);
				}

        }
        /// <summary>
        /// Reads ClubChatDto fields into instance, or into a fresh object when instance is null,
        /// and returns that object. Fields may arrive in any order, and a repeated field overwrites
        /// the earlier value. The loop ends when ReadFieldHeader returns zero or less at the end of
        /// the current message or sub-item.
        /// </summary>
        private static global::TorneVik.Common.Modules.ClubChat.ClubChatDto Read(global::TorneVik.Common.Modules.ClubChat.ClubChatDto instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						// The object is created only when the first field arrives, and NoteObject
						// registers it with the reader before its members are filled. The same
						// line appears in every case, so whichever field comes first triggers it.
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.ClubChatDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.ClubChatDto)created;}
						global::System.DateTime timeStamp = BclHelpers.ReadDateTime(source);
						instance.TimeStamp = timeStamp;
						break;
					case 2:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.ClubChatDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.ClubChatDto)created;}
						int playerId = source.ReadInt32();
						instance.PlayerId = playerId;
						break;
					case 3:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.ClubChatDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.ClubChatDto)created;}
						string message = source.ReadString();
						// Only a non-null result replaces Message; otherwise a caller-supplied
						// instance keeps its previous text.
						if(message != null) instance.Message = message;
						break;
					default:
						// SkipField consumes an unknown field number so the reader stays aligned
						// on the next header. An instance is still created, so a message holding
						// only unknown fields yields a default ClubChatDto.
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.ClubChatDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.ClubChatDto)created;}
						source.SkipField();
						break;
				}
			}
			// Instance is still null here only when the input had no fields and no instance was
			// passed. An empty payload therefore reads as a new ClubChatDto with default members,
			// never as null.
			if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.ClubChatDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.ClubChatDto)created;}
			return instance;
        }
        /// <summary>
        /// Writes a Response carrying a ClubChatDto as 1 Error, 2 IsSuccess, 3 Trace and 101 Data.
        /// Fields 1 to 3 use the same numbers and encodings as the BuffDto response writer below;
        /// only the type behind field 101 differs.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto> instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>), instance.GetType());
				global::TorneVik.Common.Error fieldValue = instance.Error;
				if (fieldValue != null) {
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    // StartSubItem opens a length-prefixed region that EndSubItem closes with the
				    // same token. The nested Write must run between the two calls so the Error's
				    // bytes land inside that length.
				    SubItemToken token = ProtoWriter.StartSubItem(fieldValue, dest);
				    Write(fieldValue, dest);
				    ProtoWriter.EndSubItem(token, dest);
				}
				// IsSuccess is written even when false, so a reader always sees field 2 from this
				// writer.
				bool value = instance.IsSuccess;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(value, dest);
				string trace = instance.Trace;
				if (trace != null) {
				    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				    ProtoWriter.WriteString((string)trace, dest);
				}
				// Data is nested the same way as Error and goes out through the ClubChatDto writer
				// above. A null Data omits field 101, and the reader then leaves Data as it was.
				global::TorneVik.Common.Modules.ClubChat.ClubChatDto fieldValue2 = instance.Data;
				if (fieldValue2 != null) {
				    ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
				    SubItemToken token = ProtoWriter.StartSubItem(fieldValue2, dest);
				    Write(fieldValue2, dest);
				    ProtoWriter.EndSubItem(token, dest);
				}

        }
        /// <summary>
        /// Reads a Response carrying a ClubChatDto, merging into instance when one is given. Nested
        /// Error and Data are each read inside their own sub-item bounds, so the inner readers stop
        /// at the sub-item's end instead of consuming the rest of the response.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto> instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
						SubItemToken token = ProtoReader.StartSubItem(source);
						// The current Error is passed into the Error reader, so a repeated field 1
						// merges into the existing object instead of replacing it. The result is
						// assigned back only when it is non-null.
						global::TorneVik.Common.Error error = instance.Error;
						error = Read(error, source);
						ProtoReader.EndSubItem(token, source);
						if(error != null) instance.Error = error;
						break;
					case 2:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
						bool isSuccess = source.ReadBoolean();
						instance.IsSuccess = isSuccess;
						break;
					case 3:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
						string trace = source.ReadString();
						if(trace != null) instance.Trace = trace;
						break;
					case 101:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
						// This token is the variable declared in case 1, because all sections of a
						// switch share one scope. Reassigning it, rather than declaring it again,
						// keeps the code valid.
						token = ProtoReader.StartSubItem(source);
						// As with Error, the existing Data is handed to the ClubChatDto reader,
						// which fills it in place or creates a new one when it is null.
						global::TorneVik.Common.Modules.ClubChat.ClubChatDto data = instance.Data;
						data = Read(data, source);
						ProtoReader.EndSubItem(token, source);
						if(data != null) instance.Data = data;
						break;
					default:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
						source.SkipField();
						break;
				}
			}
			// An empty payload produces a fresh Response with default members instead of null.
			if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.ClubChat.ClubChatDto>)created;}
			return instance;
        }
        /// <summary>
        /// Writes a ClubChatEvent as a single nested field 1 holding its ChatMessage, encoded by
        /// the ClubChatDto writer. A null ChatMessage writes nothing, giving a zero-length body.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent), instance.GetType());
				global::TorneVik.Common.Modules.ClubChat.ClubChatDto fieldValue = instance.ChatMessage;
				if (fieldValue != null) {
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    SubItemToken token = ProtoWriter.StartSubItem(fieldValue, dest);
				    Write(fieldValue, dest);
				    ProtoWriter.EndSubItem(token, dest);
				}

        }
        /// <summary>
        /// Reads a ClubChatEvent. Field 1 is decoded as a ClubChatDto sub-item that merges into any
        /// ChatMessage already present, and every other field is skipped.
        /// </summary>
        private static global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent Read(global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent)created;}
						SubItemToken token = ProtoReader.StartSubItem(source);
						global::TorneVik.Common.Modules.ClubChat.ClubChatDto chatMessage = instance.ChatMessage;
						chatMessage = Read(chatMessage, source);
						ProtoReader.EndSubItem(token, source);
						if(chatMessage != null) instance.ChatMessage = chatMessage;
						break;
					default:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent)created;}
						source.SkipField();
						break;
				}
			}
			// A zero-length body, which the writer produces for a null ChatMessage, reads back as
			// a new event whose ChatMessage is left as the constructor sets it.
			if((object)instance == null) {object created = new global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.ClubChat.PusherEvents.ClubChatEvent)created;}
			return instance;
        }
        /// <summary>
        /// Writes a BuffDto: the strings Id, CommodityKey, Category, Type, Name and Description as
        /// fields 1 to 6, Duration as 7, IconName as 8, and each MetaData entry as a repeated field
        /// 9. Any string that is null is left out.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Buffs.BuffDto instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Modules.Buffs.BuffDto)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Buffs.BuffDto), instance.GetType());
				string fieldValue = instance.Id;
				if (fieldValue != null) {
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    ProtoWriter.WriteString((string)fieldValue, dest);
				}
				string commodityKey = instance.CommodityKey;
				if (commodityKey != null) {
				    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				    ProtoWriter.WriteString((string)commodityKey, dest);
				}
				string category = instance.Category;
				if (category != null) {
				    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				    ProtoWriter.WriteString((string)category, dest);
				}
				string type = instance.Type;
				if (type != null) {
				    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				    ProtoWriter.WriteString((string)type, dest);
				}
				string name = instance.Name;
				if (name != null) {
				    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				    ProtoWriter.WriteString((string)name, dest);
				}
				string description = instance.Description;
				if (description != null) {
				    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				    ProtoWriter.WriteString((string)description, dest);
				}
				// Duration is nullable, so field 7 appears only when it has a value.
				// GetValueOrDefault then returns that value, since the null case was already ruled
				// out, and a zero TimeSpan still counts as a value and is written.
				global::System.Nullable<global::System.TimeSpan> nullable = instance.Duration;
				if(nullable != null) {
				    System.TimeSpan value = nullable.GetValueOrDefault();
				    ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				    BclHelpers.WriteTimeSpan(value, dest);
				}
				string iconName = instance.IconName;
				if (iconName != null) {
				    ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				    ProtoWriter.WriteString((string)iconName, dest);
				}
				// Each dictionary entry becomes its own field 9 sub-item, written by the key-value
				// overload. For example, MetaData {"a":"1","b":"2"} yields two field-9 sub-items
				// in the dictionary's enumeration order. A null or empty MetaData writes no field
				// 9 at all.
				global::System.Collections.Generic.Dictionary<string, string> fieldValue2 = instance.MetaData;
				if(fieldValue2 != null) {
				    foreach(var item in fieldValue2)
				    {
				        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				        Write(item, dest);
				        ProtoWriter.EndSubItem(token, dest);
				    }
				}

        }
        /// <summary>
        /// Reads a BuffDto into instance or into a new object, field by field. On a passed-in
        /// instance, members absent from the input are left untouched.
        /// </summary>
        private static global::TorneVik.Common.Modules.Buffs.BuffDto Read(global::TorneVik.Common.Modules.Buffs.BuffDto instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string id = source.ReadString();
						if(id != null) instance.Id = id;
						break;
					case 2:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string commodityKey = source.ReadString();
						if(commodityKey != null) instance.CommodityKey = commodityKey;
						break;
					case 3:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string category = source.ReadString();
						if(category != null) instance.Category = category;
						break;
					case 4:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string type = source.ReadString();
						if(type != null) instance.Type = type;
						break;
					case 5:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string name = source.ReadString();
						if(name != null) instance.Name = name;
						break;
					case 6:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string description = source.ReadString();
						if(description != null) instance.Description = description;
						break;
					case 7:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						// Duration becomes non-null whenever field 7 is present, even for a zero
						// TimeSpan. When field 7 is absent, Duration is not touched.
						global::System.Nullable<global::System.TimeSpan> duration = BclHelpers.ReadTimeSpan(source);
						instance.Duration = duration;
						break;
					case 8:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						string iconName = source.ReadString();
						if(iconName != null) instance.IconName = iconName;
						break;
					case 9:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						// original remembers which dictionary the instance held before this field,
						// so after the loop the code can tell whether a new dictionary was
						// created.
						global::System.Collections.Generic.Dictionary<string, string> metaData = instance.MetaData, original = metaData;
						if(metaData == null) metaData = new global::System.Collections.Generic.Dictionary<string, string>();
						// The current field number, 9, is saved so the do-while can keep consuming
						// entries while the following headers carry the same number.
						int field = source.FieldNumber;
						// Each pass reads one entry. The loop stops at the first header that is
						// not field 9 or at the end of the message, and TryReadFieldHeader leaves
						// a non-matching header for the outer loop to handle.
						do {
						    global::System.Collections.Generic.Dictionary<string, string> dicItem = metaData;
						    // Each entry is read from its own sub-item and added with
						    // Dictionary.Add, which throws on a key already present. A payload
						    // that repeats a key, or a key already in an existing MetaData,
						    // therefore ends the read with an exception.
						    global::System.Collections.Generic.KeyValuePair<string, string> item = default(global::System.Collections.Generic.KeyValuePair<string, string>); SubItemToken tok; tok = ProtoReader.StartSubItem(source); item = Read(item, source); ProtoReader.EndSubItem(tok, source); dicItem.Add((string)item.Key, item.Value);
						} while (source.TryReadFieldHeader(field));
						// If the instance already had a MetaData, entries went into it directly
						// and original becomes null, so nothing is reassigned; if it had none,
						// original becomes the new dictionary and is assigned. For example, with
						// MetaData null, entries a and b give a new dictionary {a, b}. If field 9
						// reappears later after another field, case 9 runs again and adds into
						// that same dictionary.
						original = (object)original == (object)metaData ? null : metaData;
						if(original != null) instance.MetaData = (global::System.Collections.Generic.Dictionary<string, string>)original;
						break;
					default:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
						source.SkipField();
						break;
				}
			}
			// Empty input yields a new BuffDto with default members.
			if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffDto(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffDto)created;}
			return instance;
        }
        /// <summary>
        /// Writes a Response carrying a BuffDto with the same layout as the ClubChatDto response: 1
        /// Error, 2 IsSuccess, 3 Trace and 101 Data, where Data is nested through the BuffDto
        /// writer.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto> instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>), instance.GetType());
				global::TorneVik.Common.Error fieldValue = instance.Error;
				if (fieldValue != null) {
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    SubItemToken token = ProtoWriter.StartSubItem(fieldValue, dest);
				    Write(fieldValue, dest);
				    ProtoWriter.EndSubItem(token, dest);
				}
				bool value = instance.IsSuccess;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(value, dest);
				string trace = instance.Trace;
				if (trace != null) {
				    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				    ProtoWriter.WriteString((string)trace, dest);
				}
				global::TorneVik.Common.Modules.Buffs.BuffDto fieldValue2 = instance.Data;
				if (fieldValue2 != null) {
				    ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
				    SubItemToken token = ProtoWriter.StartSubItem(fieldValue2, dest);
				    Write(fieldValue2, dest);
				    ProtoWriter.EndSubItem(token, dest);
				}

        }
        /// <summary>
        /// Reads a Response carrying a BuffDto. Apart from field 101 being decoded by the BuffDto
        /// reader, the steps match the ClubChatDto response reader, including merging into an
        /// existing Error and Data.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto> instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
						SubItemToken token = ProtoReader.StartSubItem(source);
						global::TorneVik.Common.Error error = instance.Error;
						error = Read(error, source);
						ProtoReader.EndSubItem(token, source);
						if(error != null) instance.Error = error;
						break;
					case 2:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
						bool isSuccess = source.ReadBoolean();
						instance.IsSuccess = isSuccess;
						break;
					case 3:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
						string trace = source.ReadString();
						if(trace != null) instance.Trace = trace;
						break;
					case 101:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
						// Reuses the token declared in case 1, which shares the switch scope.
						token = ProtoReader.StartSubItem(source);
						global::TorneVik.Common.Modules.Buffs.BuffDto data = instance.Data;
						data = Read(data, source);
						ProtoReader.EndSubItem(token, source);
						if(data != null) instance.Data = data;
						break;
					default:
						if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
						source.SkipField();
						break;
				}
			}
			if((object)instance == null) {object created = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Buffs.BuffDto>)created;}
			return instance;
        }
        /// <summary>
        /// Writes a BuffsManifest: each Buffs entry goes out as a repeated field 1 sub-item through
        /// the key-value overload, then Version as field 2 when non-null. A null or empty Buffs
        /// writes no field 1.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Buffs.BuffsManifest instance, ProtoWriter dest) {
			if(instance.GetType() != typeof(global::TorneVik.Common.Modules.Buffs.BuffsManifest)) ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Buffs.BuffsManifest), instance.GetType());
				global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.Modules.Buffs.BuffDto> fieldValue = instance.Buffs;
				if(fieldValue != null) {
				    foreach(var item in fieldValue)
				    {
				        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				        Write(item, dest);
				        ProtoWriter.EndSubItem(token, dest);
				    }
				}
				string version = instance.Version;
				if (version != null) {
				    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				    ProtoWriter.WriteString((string)version, dest);
				}

        }
        /// <summary>
        /// Reads a BuffsManifest. Field 1 entries are gathered the same way as BuffDto.MetaData:
        /// consecutive entries are read in one pass and added to the existing Buffs dictionary if
        /// there is one, or to a new one that is then assigned. A duplicate key makes
        /// Dictionary.Add throw.
        /// </summary>
        private static global::TorneVik.Common.Modules.Buffs.BuffsManifest Read(global::TorneVik.Common.Modules.Buffs.BuffsManifest instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffsManifest(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffsManifest)created;}
						global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.Modules.Buffs.BuffDto> buffs = instance.Buffs, original = buffs;
						if(buffs == null) buffs = new global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.Modules.Buffs.BuffDto>();
						int field = source.FieldNumber;
						do {
						    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.Modules.Buffs.BuffDto> dicItem = buffs;
						    // Each entry is bounded by its own sub-item, so the key-value reader
						    // cannot run past one entry into the next.
						    global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.Modules.Buffs.BuffDto> item = default(global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.Modules.Buffs.BuffDto>); SubItemToken tok; tok = ProtoReader.StartSubItem(source); item = Read(item, source); ProtoReader.EndSubItem(tok, source); dicItem.Add((string)item.Key, item.Value);
						} while (source.TryReadFieldHeader(field));
						// For example, with instance.Buffs null and two entries "x" and "y", buffs
						// is a new dictionary, original becomes that dictionary, and
						// instance.Buffs is set to {x, y}. With an existing Buffs holding "z", the
						// entries are added beside "z" and the property is left as it was.
						original = (object)original == (object)buffs ? null : buffs;
						if(original != null) instance.Buffs = (global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.Modules.Buffs.BuffDto>)original;
						break;
					case 2:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffsManifest(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffsManifest)created;}
						string version = source.ReadString();
						if(version != null) instance.Version = version;
						break;
					default:
						if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffsManifest(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffsManifest)created;}
						source.SkipField();
						break;
				}
			}
			// Empty input yields a new manifest with default members.
			if((object)instance == null) {object created = new global::TorneVik.Common.Modules.Buffs.BuffsManifest(); ProtoReader.NoteObject(created, source); instance = (global::TorneVik.Common.Modules.Buffs.BuffsManifest)created;}
			return instance;
        }
    }
}

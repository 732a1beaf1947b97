/*
 * Protocol Buffers encoding and decoding for the friend-list, Game Center, support-metadata,
 * image-upload, invitable-friend, player-type and settings messages, including the two Response
 * wrappers that carry friend-list and settings data. Each type has a static Write that emits
 * numbered fields to a ProtoWriter and a static Read that fills an object from a ProtoReader.
 * Nested messages, list items and dictionary entries are framed with StartSubItem/EndSubItem and
 * handed to the Write or Read overload for their own type. Reads merge into an instance passed in,
 * or create one on the first field, so repeated or split fields accumulate rather than replace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorneVik.Common;
using Pantheon;
using Pantheon.Client;
using TorneVik;
using TorneVik.Client.Services;
using TorneVik.Client.Purchasing;
using ProtoBuf.Meta;
using ProtoBuf;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Emits each friend as field 1 and each invitable friend as field 2, in list order. A null
        /// list writes nothing, and an empty list also writes nothing, so after a round trip the
        /// two cases are indistinguishable.
        /// </summary>
        private static void Write(TorneVik.Common.FriendListResponse value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            // Only the exact declared type is accepted; a subclass instance throws before anything
            // is written, so its extra members are never silently dropped.
            if(type!= typeof(TorneVik.Common.FriendListResponse)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.FriendListResponse), value.GetType());
            }
            {
                List<TorneVik.Common.FriendDto> list = value.Friends;
                if(list != null)
                {
            foreach(TorneVik.Common.FriendDto valueUnsafe in list)
                        {
                            // The header must come before StartSubItem. The token returned by
                            // StartSubItem must go to the matching EndSubItem so the writer can
                            // close the length-delimited block around the nested friend.
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                            // write sub-message
                            ProtoBuf.SubItemToken valueToken = ProtoBuf.ProtoWriter.StartSubItem(valueUnsafe, dest);
							global::Pantheon.Client.Serializers.Write(valueUnsafe, dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(valueToken, dest);
                        }
                }
            }
            {
                // Same framing as the friends loop, under field 2, with the InvitableFriendDto
                // overload writing each item's inner fields.
                List<TorneVik.Common.InvitableFriendDto> list = value.InvitableFriends;
                if(list != null)
                {
            foreach(TorneVik.Common.InvitableFriendDto valueUnsafe in list)
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                            // write sub-message
                            ProtoBuf.SubItemToken valueToken = ProtoBuf.ProtoWriter.StartSubItem(valueUnsafe, dest);
							global::Pantheon.Client.Serializers.Write(valueUnsafe, dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(valueToken, dest);
                        }
                }
            }
        }
        /// <summary>
        /// Fills a FriendListResponse from the current message or sub-message, merging into value
        /// when the caller supplies one. The result is never null: an input with no fields still
        /// yields a fresh empty instance.
        /// </summary>
        private static TorneVik.Common.FriendListResponse Read(TorneVik.Common.FriendListResponse value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			// ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends
			// the loop.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					// Unknown field numbers are skipped so newer senders stay readable. The object
					// is still created first so the result is non-null even when only unknown
					// fields arrive.
					default:
						// NoteObject registers the new instance with the reader right after
						// construction, before any of its fields are read.
						if(value == null) {value = new TorneVik.Common.FriendListResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.FriendListResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // An existing Friends list is reused and appended to, not cleared. For
                        // example, a value already holding 2 friends that reads 3 more ends with
                        // 5.
                        List<TorneVik.Common.FriendDto> __x = value.Friends, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new List<TorneVik.Common.FriendDto>();
                        }
                        {int oldFieldNumber = 1; 
					// The do/while reads the first item under the header already consumed, then
					// TryReadFieldHeader keeps taking items while the next header is also field 1.
					// Friends entries separated by other fields are handled by a later pass
					// through this case, which appends to the same list.
					do  {
						global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// A null target makes the FriendDto overload build a new item for each
						// entry, so no entry overwrites another.
						TorneVik.Common.FriendDto item = global::Pantheon.Client.Serializers.Read((TorneVik.Common.FriendDto)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
						newValue.Add(item);
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						// The property is set only when a new list was created; an existing list
						// was already filled in place.
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.Friends = newValue;
						}
                        }
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.FriendListResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        List<TorneVik.Common.InvitableFriendDto> __x = value.InvitableFriends, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new List<TorneVik.Common.InvitableFriendDto>();
                        }
                        {int oldFieldNumber = 2; 
					do  {
						global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						TorneVik.Common.InvitableFriendDto item = global::Pantheon.Client.Serializers.Read((TorneVik.Common.InvitableFriendDto)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
						newValue.Add(item);
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.InvitableFriends = newValue;
						}
                        }
						 break;
				}
			}
            // Reached when the input had no fields at all.
            if (value == null) {value = new TorneVik.Common.FriendListResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Writes the generic response envelope: Error as field 1, IsSuccess as field 2, Trace as
        /// field 3 and the friend-list payload as field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.FriendListResponse> value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.Response<TorneVik.Common.FriendListResponse>)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.FriendListResponse>), value.GetType());
            }
            {
                global::TorneVik.Common.Error listValue = value.Error;
                if(listValue != null)
                {
                    // Error is written as a nested message only when present; a null Error
                    // produces no field 1.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);

								// write sub-message
								ProtoBuf.SubItemToken listTok = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
								global::Pantheon.Client.Serializers.Write(listValue, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(listTok, dest);
                }
            }
            
            {
                // Unlike the other members, IsSuccess is written unconditionally, so false also
                // appears on the wire as field 2 with value 0.
                bool boolValue = value.IsSuccess;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(boolValue, dest);
            }
            
            {
                string stringValue = value.Trace;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            
            {
                global::TorneVik.Common.FriendListResponse listValue = value.Data;
                if(listValue != null)
                {
                    // The payload uses field 101, leaving the low numbers for the envelope
                    // members. A null Data writes nothing.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);

								// write sub-message
								ProtoBuf.SubItemToken listTok = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
								global::Pantheon.Client.Serializers.Write(listValue, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(listTok, dest);
                }
            }
        }
        /// <summary>
        /// Reverse of the envelope writer. Nested Error and Data are merged into any instances the
        /// target already holds.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.FriendListResponse> Read(TorneVik.Common.Response<TorneVik.Common.FriendListResponse> value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // The current Error is passed in so the Error overload adds the incoming
                        // fields to it instead of replacing the whole object.
                        global::TorneVik.Common.Error oldValue = value.Error, newValue;
						global::ProtoBuf.SubItemToken valueToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						{
						newValue = global::Pantheon.Client.Serializers.Read(oldValue, source);
						}
						global::ProtoBuf.ProtoReader.EndSubItem(valueToken, source);
                        // The guard keeps an existing Error when the nested read returns null.
                        if (newValue != null)
                        {
                        	value.Error = newValue;
                        }
						}
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // Each field-2 occurrence overwrites IsSuccess, so the last one wins.
                        bool newValue = source.ReadBoolean();
						
						 {
							value.IsSuccess = newValue;
						}
						}
						 break;
                    case 3:
                        if(value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // A later field-3 occurrence replaces an earlier Trace; only a non-null
                        // result is assigned.
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.Trace = newValue;
						}
						}
						 break;
                    // Field 101 carries the FriendListResponse payload and is merged the same way
                    // as Error, via the FriendListResponse Read overload.
                    case 101:
                        if(value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        global::TorneVik.Common.FriendListResponse oldValue = value.Data, newValue;
						global::ProtoBuf.SubItemToken valueToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						{
						newValue = global::Pantheon.Client.Serializers.Read(oldValue, source);
						}
						global::ProtoBuf.ProtoReader.EndSubItem(valueToken, source);
                        if (newValue != null)
                        {
                        	value.Data = newValue;
                        }
						}
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.Response<TorneVik.Common.FriendListResponse>();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Writes PlayerId as field 1 and PlayerName as field 2, each only when non-null; an empty
        /// string is still written.
        /// </summary>
        private static void Write(TorneVik.Common.GameCenterUpdateRequest value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.GameCenterUpdateRequest)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.GameCenterUpdateRequest), value.GetType());
            }
            {
                string stringValue = value.PlayerId;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            
            {
                string stringValue = value.PlayerName;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
        }
        /// <summary>
        /// Each string field overwrites the current property, so with a repeated field 1 the last
        /// PlayerId read is kept.
        /// </summary>
        private static TorneVik.Common.GameCenterUpdateRequest Read(TorneVik.Common.GameCenterUpdateRequest value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.GameCenterUpdateRequest();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.GameCenterUpdateRequest();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.PlayerId = newValue;
						}
						}
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.GameCenterUpdateRequest();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.PlayerName = newValue;
						}
						}
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.GameCenterUpdateRequest();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Writes each tag as its own field 1 string, then each metadata pair as a field 2
        /// sub-message.
        /// </summary>
        private static void Write(TorneVik.Common.HelpShiftUserMetadata value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.HelpShiftUserMetadata)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.HelpShiftUserMetadata), value.GetType());
            }
            {
                // Tags are written in the HashSet's enumeration order, which the set does not tie
                // to insertion order.
                HashSet<string> list = value.Tags;
                if(list != null)
                {
            foreach(string valueUnsafe in list)
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                            // write text
                            global::ProtoBuf.ProtoWriter.WriteString(valueUnsafe, dest);
                        }
                }
            }
            {
                Dictionary<string, string> dict = value.Metadata;
                if(dict != null)
                {
				foreach(KeyValuePair<string, string> kvp in dict)
				{
						// Every dictionary entry becomes a separate length-delimited field 2, with
						// the KeyValuePair overload writing key and value inside it.
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
						// StartSubItem gets null instead of the pair because a KeyValuePair is a
						// value type and there is no object instance to pass.
						SubItemToken tok_kvp = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
						global::Pantheon.Client.Serializers.Write(kvp, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok_kvp, dest);
                }
                }
            }
        }
        /// <summary>
        /// Rebuilds HelpShiftUserMetadata, adding tags into a set and pairs into a dictionary, both
        /// merged into any existing collections.
        /// </summary>
        private static TorneVik.Common.HelpShiftUserMetadata Read(TorneVik.Common.HelpShiftUserMetadata value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.HelpShiftUserMetadata();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.HelpShiftUserMetadata();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // Tags are added into the existing set when there is one. A tag that
                        // repeats on the wire or is already present is absorbed by the HashSet, so
                        // reading "a","b","a" leaves 2 tags.
                        HashSet<string> __x = value.Tags, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new HashSet<string>();
                        }
                        {int oldFieldNumber = 1; 
					do  {
						// Plain strings need no sub-item framing, unlike the nested messages
						// elsewhere.
						newValue.Add(source.ReadString());
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.Tags = newValue;
						}
                        }
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.HelpShiftUserMetadata();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // Pairs go into the existing Metadata dictionary when one is present;
                        // otherwise a new dictionary is created and assigned after the loop.
                        Dictionary<string, string> __x = value.Metadata, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new Dictionary<string, string>();
                        }
                        {int oldFieldNumber = 2; 
					do  {
						global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Adding through ICollection uses Dictionary's Add, which throws
						// ArgumentException when a key is already present. A key that repeats on
						// the wire, or one already in the merged dictionary, therefore aborts the
						// read instead of overwriting.
						KeyValuePair<string, string> item = global::Pantheon.Client.Serializers.Read(default(KeyValuePair<string,string>), source);
						global::ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
						((ICollection<KeyValuePair<string, string>>)newValue).Add(item);
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.Metadata = newValue;
						}
                        }
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.HelpShiftUserMetadata();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Writes the image bytes as one length-delimited field 1. A null array writes nothing,
        /// while an empty array writes a zero-length field.
        /// </summary>
        private static void Write(TorneVik.Common.ImageUpload value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.ImageUpload)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.ImageUpload), value.GetType());
            }
            {
                byte[] bytesValue = value.ImageStream;
                if(bytesValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteBytes(bytesValue, dest);
                }
            }
        }
        /// <summary>
        /// Reads ImageUpload; field 1 is the only member handled, and any other field is skipped.
        /// </summary>
        private static TorneVik.Common.ImageUpload Read(TorneVik.Common.ImageUpload value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.ImageUpload();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.ImageUpload();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // AppendBytes joins the incoming bytes onto the current ImageStream when
                        // it is non-null, so multiple field-1 chunks, or a pre-filled target, end
                        // up concatenated into one array.
                        byte[] newValue = global::ProtoBuf.ProtoReader.AppendBytes(value.ImageStream, source);
						
						if (newValue != null) {
							value.ImageStream = newValue;
						}
						}
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.ImageUpload();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Writes InviteToken, Name and PictureUrl as fields 1 to 3 when non-null, then each
        /// IncentiveModel as a field 4 sub-message.
        /// </summary>
        private static void Write(TorneVik.Common.InvitableFriendDto value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.InvitableFriendDto)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.InvitableFriendDto), value.GetType());
            }
            {
                string stringValue = value.InviteToken;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            
            {
                string stringValue = value.Name;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            
            {
                string stringValue = value.PictureUrl;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            {
                // A null or empty Incentives list emits no field 4.
                List<TorneVik.Common.IncentiveModel> list = value.Incentives;
                if(list != null)
                {
            foreach(TorneVik.Common.IncentiveModel valueUnsafe in list)
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                            // write sub-message
                            ProtoBuf.SubItemToken valueToken = ProtoBuf.ProtoWriter.StartSubItem(valueUnsafe, dest);
							global::Pantheon.Client.Serializers.Write(valueUnsafe, dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(valueToken, dest);
                        }
                }
            }
        }
        /// <summary>
        /// Reads the three strings with last-one-wins semantics and appends incentives to any
        /// existing list.
        /// </summary>
        private static TorneVik.Common.InvitableFriendDto Read(TorneVik.Common.InvitableFriendDto value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.InviteToken = newValue;
						}
						}
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.Name = newValue;
						}
						}
						 break;
                    case 3:
                        if(value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        string newValue = source.ReadString();
						
						if (newValue != null) {
							value.PictureUrl = newValue;
						}
						}
						 break;
                    case 4:
                        if(value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // Same accumulate-in-place rule as Friends: consecutive field-4 items are
                        // read in one do/while pass, and later runs append to the same list.
                        List<TorneVik.Common.IncentiveModel> __x = value.Incentives, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new List<TorneVik.Common.IncentiveModel>();
                        }
                        {int oldFieldNumber = 4; 
					do  {
						global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						TorneVik.Common.IncentiveModel item = global::Pantheon.Client.Serializers.Read((TorneVik.Common.IncentiveModel)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
						newValue.Add(item);
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.Incentives = newValue;
						}
                        }
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.InvitableFriendDto();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Encodes the enum as a varint of its integer value under field 1. A negative value is
        /// widened to int32 and takes the full ten-byte varint form.
        /// </summary>
        private static void Write(TorneVik.Common.PlayerType value, global::ProtoBuf.ProtoWriter dest)
        {
            {
                TorneVik.Common.PlayerType enumValue = value;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32((int) enumValue, dest);
            }
        }
        /// <summary>
        /// Reads an int32 and narrows it with checked conversion to sbyte, so only -128 to 127 are
        /// accepted. For example, 5 maps to the enum member with value 5, while 200 throws
        /// OverflowException instead of wrapping to -56.
        /// </summary>
        private static TorneVik.Common.PlayerType Read(TorneVik.Common.PlayerType value, global::ProtoBuf.ProtoReader source)
        {
            return (global::TorneVik.Common.PlayerType)checked((sbyte)source.ReadInt32());
        }
        /// <summary>
        /// Writes each settings pair as a field 1 sub-message, then the support metadata as a field
        /// 2 sub-message when present.
        /// </summary>
        private static void Write(TorneVik.Common.SettingGetResponse value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.SettingGetResponse)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.SettingGetResponse), value.GetType());
            }
            {
                // Entries are emitted in the dictionary's enumeration order; a null dictionary
                // writes no field 1.
                Dictionary<string, string> dict = value.Settings;
                if(dict != null)
                {
				foreach(KeyValuePair<string, string> kvp in dict)
				{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
						SubItemToken tok_kvp = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
						global::Pantheon.Client.Serializers.Write(kvp, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok_kvp, dest);
                }
                }
            }
            
            {
                // Delegates to the HelpShiftUserMetadata writer inside a length-delimited field 2.
                global::TorneVik.Common.HelpShiftUserMetadata listValue = value.HelpShiftMetadata;
                if(listValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);

								// write sub-message
								ProtoBuf.SubItemToken listTok = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
								global::Pantheon.Client.Serializers.Write(listValue, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(listTok, dest);
                }
            }
        }
        /// <summary>
        /// Reads settings pairs into Settings and merges support metadata into HelpShiftMetadata,
        /// creating the target object on the first field seen.
        /// </summary>
        private static TorneVik.Common.SettingGetResponse Read(TorneVik.Common.SettingGetResponse value, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
					default:
						if(value == null) {value = new TorneVik.Common.SettingGetResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; source.SkipField(); break;

                    case 1:
                        if(value == null) {value = new TorneVik.Common.SettingGetResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // As with Metadata, a key repeated on the wire or already present in an
                        // existing Settings dictionary makes Add throw ArgumentException.
                        Dictionary<string, string> __x = value.Settings, newValue = __x;
                        if(__x == null)
                        {
                            newValue = new Dictionary<string, string>();
                        }
                        {int oldFieldNumber = 1; 
					do  {
						global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						KeyValuePair<string, string> item = global::Pantheon.Client.Serializers.Read(default(KeyValuePair<string,string>), source);
						global::ProtoBuf.ProtoReader.EndSubItem(itemToken, source);
						((ICollection<KeyValuePair<string, string>>)newValue).Add(item);
					} while (source.TryReadFieldHeader(oldFieldNumber));
					}
						if(! object.ReferenceEquals(__x, newValue)) 
						{ 
							value.Settings = newValue;
						}
                        }
						 break;
                    case 2:
                        if(value == null) {value = new TorneVik.Common.SettingGetResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; {
                        // The existing HelpShiftMetadata is passed down, so its tags and pairs are
                        // kept and the incoming ones are added to them.
                        global::TorneVik.Common.HelpShiftUserMetadata oldValue = value.HelpShiftMetadata, newValue;
						global::ProtoBuf.SubItemToken valueToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						{
						newValue = global::Pantheon.Client.Serializers.Read(oldValue, source);
						}
						global::ProtoBuf.ProtoReader.EndSubItem(valueToken, source);
                        if (newValue != null)
                        {
                        	value.HelpShiftMetadata = newValue;
                        }
						}
						 break;
				}
			}
            if (value == null) {value = new TorneVik.Common.SettingGetResponse();
global::ProtoBuf.ProtoReader.NoteObject(value, source);}; 
            return value;
        }
        /// <summary>
        /// Same envelope layout as the friend-list response, with a SettingGetResponse payload
        /// under field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.SettingGetResponse> value, global::ProtoBuf.ProtoWriter dest)
        {
			global::System.Type type = value.GetType();
            #pragma warning disable 0168
            if(type!= typeof(TorneVik.Common.Response<TorneVik.Common.SettingGetResponse>)) // exact match only
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.SettingGetResponse>), value.GetType());
            }
            {
                global::TorneVik.Common.Error listValue = value.Error;
                if(listValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);

								// write sub-message
								ProtoBuf.SubItemToken listTok = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
								global::Pantheon.Client.Serializers.Write(listValue, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(listTok, dest);
                }
            }
            
            {
                // Written even when false, matching the other envelope writer, so readers always
                // see field 2.
                bool boolValue = value.IsSuccess;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(boolValue, dest);
            }
            
            {
                string stringValue = value.Trace;
                if (stringValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    
							global::ProtoBuf.ProtoWriter.WriteString(stringValue, dest);
                }
            }
            
            {
                // A null payload is omitted; otherwise the settings writer fills the sub-message.
                global::TorneVik.Common.SettingGetResponse listValue = value.Data;
                if(listValue != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);

								// write sub-message
								ProtoBuf.SubItemToken listTok = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
								global::Pantheon.Client.Serializers.Write(listValue, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(listTok, dest);
                }
            }
        }
    }
}

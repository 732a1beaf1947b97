/*
 * Converts user-update and vanity-item messages to and from the protocol buffer wire format by
 * hand, as overloads of Read and Write on the serializer model. Each Read loops over field headers
 * and merges what it finds into the instance passed in. It creates that instance only when the
 * first field arrives, or at the end for an empty message, and skips field numbers it does not
 * know. Each Write first rejects subclasses, then emits the fields it has in field-number order,
 * wrapping nested messages in length-delimited sub-items and handing them to the overload for the
 * nested type. The three Response wrappers share one layout: Error as field 1, IsSuccess as 2,
 * Trace as 3 and the payload as 101.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;

namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        #region Read/Write Methods
        /// <summary>
        /// Reads a UserUpdateRequest into the given instance, or into a new one when instance is
        /// null, and returns it. Fields 1 to 11 map to UserId, Name, DisplayName, Password, Email,
        /// FacebookAccessToken, the four boolean switches and OnboardingStep. A field missing from
        /// the stream leaves the matching property as it was, so passing an existing object merges
        /// the stream over it rather than resetting it.
        /// </summary>
        private static global::TorneVik.Common.UserUpdateRequest Read(global::TorneVik.Common.UserUpdateRequest instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero or less once the current message or sub-item has no
            // more fields, which ends the loop. Otherwise it returns the field number that picks
            // the case below.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The object is created only when the first field is seen, so a caller
                            // that passed null gets an object even for the first field. Every case
                            // repeats this check because any field number may come first.
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                // The new object is registered with the reader before any value is
                                // stored into it, so the reader's object tracking refers to the
                                // same object that is returned.
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // UserId is a plain int, so the value read always overwrites it. If
                            // field 1 appears twice, the last value wins.
                            int num5 = source.ReadInt32();
                            instance.UserId = num5;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            // The string is assigned only when the reader gives back a non-null
                            // value, so an existing Name on a merged instance is never replaced by
                            // null. The same rule applies to the other string fields of this
                            // message.
                            if (text != null)
                            {
                                instance.Name = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.DisplayName = text;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.Password = text;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.Email = text;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.FacebookAccessToken = text;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // ReadBoolean yields a plain bool that is stored in a nullable
                            // property, so FacebookTimelineEnabled has a value only when field 7
                            // was in the stream. Without the field, the property keeps whatever
                            // the instance already held.
                            bool? nullable = source.ReadBoolean();
                            instance.FacebookTimelineEnabled = nullable;
                            continue;
                        }
                    case 8:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            bool? nullable2 = source.ReadBoolean();
                            instance.PromotedBuddiesEnabled = nullable2;
                            continue;
                        }
                    case 9:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            bool? nullable3 = source.ReadBoolean();
                            instance.PresenceEnabled = nullable3;
                            continue;
                        }
                    case 10:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            bool? nullable4 = source.ReadBoolean();
                            instance.PvPWageringInvitesEnabled = nullable4;
                            continue;
                        }
                    case 11:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // OnboardingStep follows the same rule as the nullable booleans: a
                            // value is set only when field 11 is present, and an absent field
                            // leaves the property untouched.
                            int? nullable5 = source.ReadInt32();
                            instance.OnboardingStep = nullable5;
                            continue;
                        }
                }
                // Control reaches this point only for a field number that no case handled, because
                // every case ends in continue. The object is still created here so that a message
                // made only of unknown fields returns an instance.
                if (instance == null)
                {
                    global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                // The unknown field's payload is consumed according to its wire type, so the next
                // header read starts at the right byte. Without this call, the reader would take
                // payload bytes as a header.
                source.SkipField();
            }
            // This check covers an empty message, where the loop never ran. The caller always
            // receives a non-null UserUpdateRequest, even when it passed null and the stream held
            // no fields.
            if (instance == null)
            {
                global::TorneVik.Common.UserUpdateRequest local = new global::TorneVik.Common.UserUpdateRequest();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes a UserUpdateResponse as at most one field. The field is number 1,
        /// FacebookConnectInventives, encoded as a nested InventoryAdjustmentDto. instance must not
        /// be null, because GetType on a null reference throws before anything is written.
        /// </summary>
        private static void Write(global::TorneVik.Common.UserUpdateResponse instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. If a subclass reaches this method,
            // ThrowUnexpectedSubtype throws, so derived types are never written with only the base
            // layout.
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.UserUpdateResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.UserUpdateResponse), actualType);
            }
            global::TorneVik.Common.InventoryAdjustmentDto facebookConnectInventives = instance.FacebookConnectInventives;
            // When there is no nested object, the method writes nothing at all, and the encoded
            // message has zero bytes. Reading those zero bytes back gives a fresh
            // UserUpdateResponse with FacebookConnectInventives unset.
            if (facebookConnectInventives == null)
            {
                return;
            }
            // The header marks field 1 as length-delimited, and the sub-item that follows supplies
            // the length prefix for the nested message.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem opens the nested message and returns a token. The same token must go to
            // the matching EndSubItem after the nested Write, so the writer can close the length
            // prefix. Calls must nest in this Start, Write, End order.
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(facebookConnectInventives, dest);
            Write(facebookConnectInventives, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
        }

        /// <summary>
        /// Reads a UserUpdateResponse, merging into the given instance when one is passed. Only
        /// field 1 is understood; every other field number is skipped. The nested
        /// InventoryAdjustmentDto is read by its own overload inside a sub-item.
        /// </summary>
        private static global::TorneVik.Common.UserUpdateResponse Read(global::TorneVik.Common.UserUpdateResponse instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Any field other than 1 takes this branch and is skipped after making sure an
                // instance exists. continue then moves to the next header, so the field-1 code
                // below runs only for field 1.
                if (num != 1)
                {
                    if (instance == null)
                    {
                        global::TorneVik.Common.UserUpdateResponse local = new global::TorneVik.Common.UserUpdateResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(local, source);
                        instance = local;
                    }
                    source.SkipField();
                    continue;
                }
                if (instance == null)
                {
                    global::TorneVik.Common.UserUpdateResponse local = new global::TorneVik.Common.UserUpdateResponse();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                // The current FacebookConnectInventives is handed to the nested Read, so a
                // repeated field 1 merges into the existing object instead of starting a new one.
                global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto = instance.FacebookConnectInventives;
                // StartSubItem limits the reader to the length-prefixed nested message. The nested
                // Read's header loop therefore stops at its end, and EndSubItem then returns the
                // reader to the outer message.
                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::TorneVik.Common.InventoryAdjustmentDto result = Read(inventoryAdjustmentDto, source);
                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto2 = result;
                // The property is replaced only by a non-null result. When the nested Read merged
                // into the existing object, this assignment stores the same reference again.
                if (inventoryAdjustmentDto2 != null)
                {
                    instance.FacebookConnectInventives = inventoryAdjustmentDto2;
                }
            }
            // For a stream with no fields, a fresh UserUpdateResponse is created here, so the
            // return value is never null.
            if (instance == null)
            {
                global::TorneVik.Common.UserUpdateResponse local = new global::TorneVik.Common.UserUpdateResponse();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes a Response wrapping a UserUpdateResponse. Error goes to field 1 and Data to field
        /// 101 as nested messages, Trace goes to field 3 as a string, and IsSuccess goes to field 2
        /// as a varint. The instance must be non-null and of exactly this type.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>), actualType);
            }
            global::TorneVik.Common.Error error = instance.Error;
            global::ProtoBuf.SubItemToken subItemToken;
            // Error is written only when present. A null Error adds no bytes, and a reader leaves
            // its own Error unchanged.
            if (error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Write(error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
            // IsSuccess is written on every call, even when false, unlike the optional fields
            // around it. A reader merging into an existing object therefore always gets this flag
            // overwritten.
            bool isSuccess = instance.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = instance.Trace;
            // A null Trace is left out entirely rather than written as an empty string.
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            global::TorneVik.Common.UserUpdateResponse data = instance.Data;
            if (data != null)
            {
                // The payload uses field number 101. This keeps it clear of the wrapper's own
                // fields 1 to 3, and each Read for this wrapper expects it there.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                // The subItemToken variable is declared once for the method and reused here. This
                // is sound because the Error sub-item was already closed before this one opens.
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }

        /// <summary>
        /// Reads a Response wrapping a UserUpdateResponse, with fields 1, 2, 3 and 101 matching the
        /// Write above. Nested Error and Data are merged into any objects the instance already
        /// holds, and unknown fields are skipped.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // The existing Error, which is null on a fresh instance, is passed to
                            // the Error overload so that it fills in or creates the object. The
                            // reader is limited to the nested message's length for that call.
                            global::TorneVik.Common.Error error = instance.Error;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error result = Read(error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.Error error2 = result;
                            if (error2 != null)
                            {
                                instance.Error = error2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // IsSuccess is a plain bool and is overwritten each time field 2
                            // appears. When the field is absent, the flag keeps the instance's
                            // current value.
                            bool isSuccess = source.ReadBoolean();
                            instance.IsSuccess = isSuccess;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.Trace = text;
                            }
                            continue;
                        }
                    case 101:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // Data is read by the UserUpdateResponse overload within this
                            // sub-item. A nested message with no fields still yields a new object,
                            // because that overload never returns null.
                            global::TorneVik.Common.UserUpdateResponse data = instance.Data;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.UserUpdateResponse result2 = Read(data, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.UserUpdateResponse userUpdateResponse = result2;
                            if (userUpdateResponse != null)
                            {
                                instance.Data = userUpdateResponse;
                            }
                            continue;
                        }
                }
                // Unknown field numbers end up here, after the switch. The instance is made to
                // exist, and then the field is skipped whole.
                if (instance == null)
                {
                    global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                source.SkipField();
            }
            // When the stream is empty, the result is a new Response whose fields all hold the
            // type's defaults.
            if (instance == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse> local = new global::TorneVik.Common.Response<global::TorneVik.Common.UserUpdateResponse>();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes EquippedVanityItems as three fields. Field 1 holds each Items entry as a separate
        /// nested key/value message, field 2 holds UserId and field 3 holds VanityDiceCopiesOwned.
        /// A null Items writes no field 1, while an empty dictionary also writes nothing, so the
        /// two cases look the same on the wire.
        /// </summary>
        private static void Write(global::TorneVik.Common.EquippedVanityItems instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.EquippedVanityItems))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.EquippedVanityItems), actualType);
            }
            Dictionary<string, string> items = instance.Items;
            if (items != null)
            {
                Dictionary<string, string> dictionary = items;
                // Every dictionary entry gets its own field-1 header, so the map is sent as a
                // repeated field. Dictionary enumeration order is not specified, so the entry
                // order on the wire cannot be relied on.
                foreach (KeyValuePair<string, string> current in dictionary)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem receives null rather than the entry as the object argument,
                    // since the pair is a struct and there is no reference to hand to the writer.
                    // The KeyValuePair overload then writes the key and value inside the sub-item.
                    global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
                }
            }
            // UserId and VanityDiceCopiesOwned are written on every call, zero included. For
            // example, a user with no copies still emits field 3 with value 0.
            int userId = instance.UserId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(userId, dest);
            int vanityDiceCopiesOwned = instance.VanityDiceCopiesOwned;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(vanityDiceCopiesOwned, dest);
        }

        /// <summary>
        /// Reads EquippedVanityItems, merging into the given instance when one is passed. Field 1
        /// entries are added into Items, fields 2 and 3 overwrite the two counters, and unknown
        /// fields are skipped.
        /// </summary>
        private static global::TorneVik.Common.EquippedVanityItems Read(global::TorneVik.Common.EquippedVanityItems instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.EquippedVanityItems local = new global::TorneVik.Common.EquippedVanityItems();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // Two references to the current Items are kept. items becomes the
                            // dictionary that entries are added to, and dictionary remembers the
                            // original, so the code below can tell whether a new dictionary had to
                            // be created.
                            Dictionary<string, string> items = instance.Items;
                            Dictionary<string, string> dictionary = items;
                            // If the instance has no dictionary yet, a new one is made. Otherwise
                            // the existing one is reused and the entries are added to it in place.
                            if (items == null)
                            {
                                items = new Dictionary<string, string>();
                            }
                            // The current field number, always 1 here, is saved so that the loop
                            // below can keep reading as long as the next header has the same
                            // number.
                            int fieldNumber = source.FieldNumber;
                            // Each pass reads one nested key/value message and adds it to the
                            // dictionary. TryReadFieldHeader consumes the next header only if it
                            // matches field 1, so a run of consecutive entries is read in one
                            // visit. Any other header is left for the outer loop.
                            do
                            {
                                Dictionary<string, string> target = items;
                                // Each entry starts from a default pair and is filled by the
                                // KeyValuePair overload, so nothing from the previous entry
                                // carries over.
                                KeyValuePair<string, string> item = default(KeyValuePair<string, string>);
                                KeyValuePair<string, string> item2 = item;
                                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                KeyValuePair<string, string> item3 = Read(item2, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                                // Dictionary.Add throws when the key is already present, so a
                                // stream that repeats a key, or that repeats one already held by a
                                // merged instance, stops the read with an exception. A null key
                                // also makes Add throw.
                                target.Add(item3.Key, item3.Value);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // When the original dictionary was reused, the entries are already in
                            // place and no assignment is needed, so dictionary is set to null.
                            // When a new dictionary was created, for example because Items was
                            // null, it differs from the original and is stored on the instance.
                            dictionary = ((dictionary == items) ? null : items);
                            if (dictionary != null)
                            {
                                instance.Items = dictionary;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.EquippedVanityItems local = new global::TorneVik.Common.EquippedVanityItems();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // UserId is overwritten each time field 2 is read. The last occurrence
                            // in the stream decides its value.
                            int userId = source.ReadInt32();
                            instance.UserId = userId;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.EquippedVanityItems local = new global::TorneVik.Common.EquippedVanityItems();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            int vanityDiceCopiesOwned = source.ReadInt32();
                            instance.VanityDiceCopiesOwned = vanityDiceCopiesOwned;
                            continue;
                        }
                }
                // An unrecognized field is skipped here, after the object exists, so that a
                // message made only of unknown fields still returns an instance.
                if (instance == null)
                {
                    global::TorneVik.Common.EquippedVanityItems local = new global::TorneVik.Common.EquippedVanityItems();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                source.SkipField();
            }
            // An empty message returns a new EquippedVanityItems with no Items assigned by this
            // code.
            if (instance == null)
            {
                global::TorneVik.Common.EquippedVanityItems local = new global::TorneVik.Common.EquippedVanityItems();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes a Response wrapping EquippedVanityItems with the shared wrapper layout. The
        /// payload in field 101 is written by the EquippedVanityItems overload above. A null
        /// instance fails at GetType, and a subclass is rejected.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>), actualType);
            }
            // A null Error is left off the wire entirely, and a non-null one becomes a
            // length-delimited nested message under field 1.
            global::TorneVik.Common.Error error = instance.Error;
            global::ProtoBuf.SubItemToken subItemToken;
            if (error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Write(error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
            // Field 2 is unconditional, so even a default Response emits at least this one field.
            bool isSuccess = instance.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = instance.Trace;
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            // A null Data writes no field 101. A reader then leaves any Data it already holds
            // unchanged.
            global::TorneVik.Common.EquippedVanityItems data = instance.Data;
            if (data != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }

        /// <summary>
        /// Reads a Response wrapping EquippedVanityItems, with the same field numbers and merge
        /// behaviour as the other wrapper Reads. Field 101 goes through the EquippedVanityItems
        /// Read, which adds map entries into an existing Items dictionary.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> Read(global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // The current Error is passed in so that a second field 1 merges into
                            // it. Only a non-null result is stored back.
                            global::TorneVik.Common.Error error = instance.Error;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error result = Read(error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.Error error2 = result;
                            if (error2 != null)
                            {
                                instance.Error = error2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            bool isSuccess = source.ReadBoolean();
                            instance.IsSuccess = isSuccess;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.Trace = text;
                            }
                            continue;
                        }
                    case 101:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // Because the existing Data is passed to the nested Read, a merged
                            // payload adds its map entries to the Items already present. A key
                            // present in both raises the Add exception described in that Read.
                            global::TorneVik.Common.EquippedVanityItems data = instance.Data;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.EquippedVanityItems result2 = Read(data, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.EquippedVanityItems equippedVanityItems = result2;
                            if (equippedVanityItems != null)
                            {
                                instance.Data = equippedVanityItems;
                            }
                            continue;
                        }
                }
                if (instance == null)
                {
                    global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquippedVanityItems>();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes an EquipVanityItemRequest as two optional string fields, VanityItem as field 1
        /// and CommodityKey as field 2. A request with both properties null writes nothing.
        /// </summary>
        private static void Write(global::TorneVik.Common.EquipVanityItemRequest instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.EquipVanityItemRequest))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.EquipVanityItemRequest), actualType);
            }
            // Only non-null strings are written. An empty string is still emitted, with a
            // zero-length payload.
            string vanityItem = instance.VanityItem;
            if (vanityItem != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(vanityItem, dest);
            }
            // CommodityKey follows VanityItem so that the fields appear in ascending number order.
            // The Read below does not depend on that order.
            string commodityKey = instance.CommodityKey;
            if (commodityKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(commodityKey, dest);
            }
        }

        /// <summary>
        /// Reads an EquipVanityItemRequest, merging into the given instance when one is passed.
        /// Field 1 sets VanityItem, field 2 sets CommodityKey, and other field numbers are skipped.
        /// </summary>
        private static global::TorneVik.Common.EquipVanityItemRequest Read(global::TorneVik.Common.EquipVanityItemRequest instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.EquipVanityItemRequest local = new global::TorneVik.Common.EquipVanityItemRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // The string is stored only if the reader returns non-null, so a
                            // merged instance keeps its earlier VanityItem otherwise. A repeated
                            // field 1 overwrites the value, and the last occurrence wins.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.VanityItem = text;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.EquipVanityItemRequest local = new global::TorneVik.Common.EquipVanityItemRequest();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // CommodityKey uses the same non-null rule as VanityItem above.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.CommodityKey = text;
                            }
                            continue;
                        }
                }
                if (instance == null)
                {
                    global::TorneVik.Common.EquipVanityItemRequest local = new global::TorneVik.Common.EquipVanityItemRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                // Skipping keeps the reader aligned when the stream carries fields that this type
                // does not handle.
                source.SkipField();
            }
            // When the stream has no fields, a fresh request is returned with both strings unset
            // by this code.
            if (instance == null)
            {
                global::TorneVik.Common.EquipVanityItemRequest local = new global::TorneVik.Common.EquipVanityItemRequest();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes a Response wrapping an EquipVanityItemRequest with the shared wrapper layout, so
        /// Error, IsSuccess, Trace and the request payload use fields 1, 2, 3 and 101. The instance
        /// must be non-null and of exactly this generic type.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::System.Type actualType = instance.GetType();
            if (actualType != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>), actualType);
            }
            // The nested Error is written by its own overload inside a sub-item whose token is
            // closed before the next field starts.
            global::TorneVik.Common.Error error = instance.Error;
            global::ProtoBuf.SubItemToken subItemToken;
            if (error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Write(error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
            // IsSuccess is encoded as a varint on every call, whether the value is true or false.
            bool isSuccess = instance.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = instance.Trace;
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            // The payload is written by the EquipVanityItemRequest overload above. If both of its
            // strings are null, field 101 is still emitted, with an empty nested message.
            global::TorneVik.Common.EquipVanityItemRequest data = instance.Data;
            if (data != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Write(data, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }

        /// <summary>
        /// Reads a Response wrapping an EquipVanityItemRequest, matching the Write above field for
        /// field. The instance is created on the first field or at the end, and every nested read
        /// is wrapped in a sub-item.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> Read(global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            global::TorneVik.Common.Error error = instance.Error;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error result = Read(error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.Error error2 = result;
                            if (error2 != null)
                            {
                                instance.Error = error2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            bool isSuccess = source.ReadBoolean();
                            instance.IsSuccess = isSuccess;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.Trace = text;
                            }
                            continue;
                        }
                    case 101:
                        {
                            if (instance == null)
                            {
                                global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                                instance = local;
                            }
                            // The existing request is passed to the nested Read so that a repeated
                            // field 101 fills in only the strings that the later occurrence
                            // carries.
                            global::TorneVik.Common.EquipVanityItemRequest data = instance.Data;
                            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.EquipVanityItemRequest result2 = Read(data, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            global::TorneVik.Common.EquipVanityItemRequest equipVanityItemRequest = result2;
                            if (equipVanityItemRequest != null)
                            {
                                instance.Data = equipVanityItemRequest;
                            }
                            continue;
                        }
                }
                if (instance == null)
                {
                    global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                    global::ProtoBuf.ProtoReader.NoteObject(local, source);
                    instance = local;
                }
                // This skip is reached only for field numbers other than 1, 2, 3 and 101.
                source.SkipField();
            }
            // The final check guarantees a non-null Response even when the stream was empty.
            if (instance == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest> local = new global::TorneVik.Common.Response<global::TorneVik.Common.EquipVanityItemRequest>();
                global::ProtoBuf.ProtoReader.NoteObject(local, source);
                instance = local;
            }
            return instance;
        }
        #endregion
    }
}

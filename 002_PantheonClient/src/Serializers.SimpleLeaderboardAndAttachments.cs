/*
 * Converts several protobuf-net message types to and from the protobuf wire format: UserInfo (read
 * only), SimpleLeaderboardResponse of UserInfo and its Response envelope, GooglePlayGamesRequest,
 * Attachment, AttachmentCreateRequest and Message. Each Write checks that the object is exactly
 * the expected type. It then emits the fields in ascending field-number order, skips null
 * references but always writes value-typed fields, and wraps nested objects in
 * StartSubItem/EndSubItem so they are length-delimited. Each Read loops over field headers until
 * the current sub-item ends, creates its target object lazily, merges incoming fields into any
 * instance passed in and discards unknown fields. The overloads call one another for nested
 * members (Response → SimpleLeaderboardResponse → LeaderboardEntry), so a Write and the Read for
 * the same type must agree on field numbers and wire types.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.UserInfo Read(TorneVik.Common.UserInfo instance, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 once the current message or sub-item is used up, so the
            // loop stops at this object's boundary. Fields may arrive in any order, and a field
            // seen twice is processed twice: for scalars the last value wins.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Scratch variable shared by the int32 cases. It is also reused in case 10 to hold
                // the repeated field's number.
                int fieldNum;
                switch (num)
                {
                    case 1:
                        {
                            // The target is created on first need rather than up front, so
                            // whichever field arrives first builds it. NoteObject registers the
                            // new object with the reader before any of its fields are filled. The
                            // same block repeats in every case because the cases can be reached in
                            // any order.
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp2 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            // Field 1 is a varint read as int32. When reading into an existing
                            // UserInfo, this overwrites UserId, so the incoming value wins over
                            // the caller's.
                            fieldNum = reader.ReadInt32();
                            instance.UserId = fieldNum;
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp3 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp3, reader);
                                instance = newtmp3;
                            }
                            string typedTmp;
                            typedTmp = reader.ReadString();
                            // Only a non-null string replaces Name. When merging into an existing
                            // instance, a null read leaves the old value in place.
                            if (typedTmp != null)
                            {
                                instance.Name = typedTmp;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp4 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp4, reader);
                                instance = newtmp4;
                            }
                            string typedTmp;
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.DisplayName = typedTmp;
                            }
                        }
                        continue;
                    case 4:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp5 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp5, reader);
                                instance = newtmp5;
                            }
                            // The current UserPicture is passed into its Read overload, so
                            // incoming fields merge into the existing picture rather than
                            // replacing it. A second field-4 occurrence merges again. StartSubItem
                            // must come before the nested Read and EndSubItem after it with the
                            // same token, so the reader returns to this message's limits.
                            TorneVik.Common.UserInfo obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.UserPicture newtmp6 = obj.UserPicture;
                            TorneVik.Common.UserPicture typedTmp;
                            typedTmp = Read(newtmp6, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // A null result leaves the existing UserPicture untouched, so merging
                            // never clears it.
                            if (typedTmp != null)
                            {
                                obj.UserPicture = typedTmp;
                            }
                        }
                        continue;
                    case 5:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp7 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp7, reader);
                                instance = newtmp7;
                            }
                            fieldNum = reader.ReadInt32();
                            instance.TotalStarsEarned = fieldNum;
                        }
                        continue;
                    case 6:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp8 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp8, reader);
                                instance = newtmp8;
                            }
                            fieldNum = reader.ReadInt32();
                            instance.Level = fieldNum;
                        }
                        continue;
                    case 7:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp9 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp9, reader);
                                instance = newtmp9;
                            }
                            // The checked sbyte conversion only accepts wire values from -128 to
                            // 127. A value of 5 becomes PlayerType 5, but 300 throws
                            // OverflowException instead of silently wrapping to 44.
                            TorneVik.Common.PlayerType newtmp = (TorneVik.Common.PlayerType)checked((sbyte)reader.ReadInt32());
                            instance.PlayerType = newtmp;
                        }
                        continue;
                    case 8:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp10 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp10, reader);
                                instance = newtmp10;
                            }
                            fieldNum = reader.ReadInt32();
                            instance.StarLevel = fieldNum;
                        }
                        continue;
                    case 9:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp11 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp11, reader);
                                instance = newtmp11;
                            }
                            TorneVik.Common.UserInfo obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Same merge pattern as field 4. The existing EquippedVanityItems
                            // object, if any, receives the incoming fields.
                            TorneVik.Common.EquippedVanityItems newtmp12 = obj.EquippedVanityItems;
                            TorneVik.Common.EquippedVanityItems typedTmp;
                            typedTmp = Read(newtmp12, reader);
                            ProtoReader.EndSubItem(token, reader);
                            if (typedTmp != null)
                            {
                                obj.EquippedVanityItems = typedTmp;
                            }
                        }
                        continue;
                    case 10:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp13 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp13, reader);
                                instance = newtmp13;
                            }
                            // Behaviors is a repeated message field. An existing list is reused
                            // and appended to. A new list is made only when the property is null.
                            List<TorneVik.Common.UserBehaviorDto> obj = instance.Behaviors;
                            List<TorneVik.Common.UserBehaviorDto> typedTmp = obj;
                            if (obj == null)
                            {
                                obj = new List<TorneVik.Common.UserBehaviorDto>();
                            }
                            // The current field number (10) is captured so the do-while keeps
                            // consuming consecutive field-10 entries. TryReadFieldHeader only
                            // advances when the next header carries this number. Any other header
                            // is left for the outer loop. A later, non-adjacent field-10 entry
                            // re-enters this case and appends to the same list.
                            fieldNum = reader.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                // Each element is read into a null target, so every entry becomes
                                // a fresh UserBehaviorDto rather than merging into an earlier one.
                                TorneVik.Common.UserBehaviorDto item = Read(default(TorneVik.Common.UserBehaviorDto), reader);
                                ProtoReader.EndSubItem(token, reader);
                                obj.Add(item);
                            } while (reader.TryReadFieldHeader(fieldNum));
                            // The setter runs only when a new list was created. Example: Behaviors
                            // null and two entries arrive → a new two-item list is assigned.
                            // Behaviors already [a] → the same list becomes [a, x, y] and the
                            // setter is not called.
                            typedTmp = ReferenceEquals(typedTmp, obj) ? null : obj;
                            if (typedTmp != null)
                            {
                                instance.Behaviors = typedTmp;
                            }
                        }
                        continue;
                    case 11:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp14 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp14, reader);
                                instance = newtmp14;
                            }
                            TorneVik.Common.UserInfo obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Presence follows the same pattern: read into the existing
                            // PresenceDto, assigned back only if the result is non-null.
                            TorneVik.Common.Presence.PresenceDto newtmp15 = obj.Presence;
                            TorneVik.Common.Presence.PresenceDto typedTmp;
                            typedTmp = Read(newtmp15, reader);
                            ProtoReader.EndSubItem(token, reader);
                            if (typedTmp != null)
                            {
                                obj.Presence = typedTmp;
                            }
                        }
                        continue;
                    case 12:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.UserInfo newtmp16 = new TorneVik.Common.UserInfo();
                                ProtoReader.NoteObject(newtmp16, reader);
                                instance = newtmp16;
                            }
                            // Created is DateTime?, but ReadDateTime yields a plain DateTime.
                            // Whenever field 12 is present, Created gets a value. If the field is
                            // absent, the property is not touched.
                            DateTime? newtmp17 = ProtoBuf.BclHelpers.ReadDateTime(reader);
                            instance.Created = newtmp17;
                        }
                        continue;
                }
                // Reached only for field numbers not handled above. The object is still created,
                // so a message with only unknown fields returns a non-null instance. SkipField
                // discards the payload according to its wire type, so unknown data is not kept.
                if (instance == null)
                {
                    TorneVik.Common.UserInfo newtmp18 = new TorneVik.Common.UserInfo();
                    ProtoReader.NoteObject(newtmp18, reader);
                    instance = newtmp18;
                }
                reader.SkipField();
            }
            // For an empty sub-item (no fields at all), a default object is created here, so this
            // Read never returns null.
            if (instance == null)
            {
                TorneVik.Common.UserInfo newtmp19 = new TorneVik.Common.UserInfo();
                ProtoReader.NoteObject(newtmp19, reader);
                instance = newtmp19;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> instance, ProtoWriter writer)
        {
            // The runtime type must match exactly. A subclass throws instead of being written with
            // only the base fields, which the reader could not restore as the subclass.
            if (instance.GetType() != typeof(TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>), instance.GetType());
            }
            List<TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>> tmp2;
            // A null Leaderboard writes nothing, and so does an empty list. On the read side both
            // leave Leaderboard unchanged, so null and empty cannot be told apart after a round
            // trip.
            tmp2 = instance.Leaderboard;
            if (tmp2 != null)
            {
                List<TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>> typedTmp;
                typedTmp = tmp2;
                foreach (TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo> item in typedTmp)
                {
                    // Each entry gets its own field-1 header and length-delimited body (tag byte
                    // 0x0A), a non-packed repeated field. This matches the consecutive-entry loop
                    // in case 1 of the reader below.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The token from StartSubItem ties the length prefix to this entry. The nested
                    // Write must run between StartSubItem and EndSubItem so the length covers
                    // exactly this entry's bytes.
                    SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(tok, writer);
                }
            }
            long tmp12;
            // TotalCount is always written, even when zero. A count of 0 produces the two bytes
            // 0x10 0x00, so the receiver's TotalCount is always overwritten with the sent value.
            tmp12 = instance.TotalCount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tmp12, writer);
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> Read(TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> newtmp2 = new TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            // Leaderboard uses the same list-reuse rule as Behaviors in the
                            // UserInfo reader: append to an existing list, assign only a newly
                            // created one.
                            List<TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>> obj = instance.Leaderboard;
                            List<TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>> typedTmp = obj;
                            if (obj == null)
                            {
                                obj = new List<TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>>();
                            }
                            // Holds the field number (1) so TryReadFieldHeader keeps pulling
                            // adjacent entries of the same field into this list.
                            int tmp5 = reader.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                // Each entry is read from a null target by the LeaderboardEntry
                                // overload of Read, so entries never merge into one another.
                                TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo> item = Read(default(TorneVik.Common.LeaderboardEntry<TorneVik.Common.UserInfo>), reader);
                                ProtoReader.EndSubItem(token, reader);
                                obj.Add(item);
                            } while (reader.TryReadFieldHeader(tmp5));
                            // If the existing list was reused, the reference comparison yields
                            // null and the property setter is skipped.
                            typedTmp = ReferenceEquals(typedTmp, obj) ? null : obj;
                            if (typedTmp != null)
                            {
                                instance.Leaderboard = typedTmp;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> newtmp3 = new TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>();
                                ProtoReader.NoteObject(newtmp3, reader);
                                instance = newtmp3;
                            }
                            // Field 2 is read as a 64-bit varint, matching WriteInt64 in the
                            // writer above. If the field is repeated, the last value wins.
                            long newtmp4 = reader.ReadInt64();
                            instance.TotalCount = newtmp4;
                        }
                        continue;
                }
                // Unknown fields still force creation of the instance, then are skipped and
                // dropped.
                if (instance == null)
                {
                    TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> newtmp5 = new TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>();
                    ProtoReader.NoteObject(newtmp5, reader);
                    instance = newtmp5;
                }
                reader.SkipField();
            }
            // A zero-length leaderboard sub-item yields a default response with Leaderboard and
            // TotalCount unset.
            if (instance == null)
            {
                TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> newtmp6 = new TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>();
                ProtoReader.NoteObject(newtmp6, reader);
                instance = newtmp6;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> instance, ProtoWriter writer)
        {
            // Exact-type check, as in the other writers: a derived Response type throws rather
            // than being partly written.
            if (instance.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>), instance.GetType());
            }
            TorneVik.Common.Error tmp2;
            // Error is optional. When null, field 1 is omitted entirely. Otherwise it is written
            // as a nested message through the Error overload of Write.
            tmp2 = instance.Error;
            if (tmp2 != null)
            {
                TorneVik.Common.Error typedTmp;
                typedTmp = tmp2;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken tok = ProtoWriter.StartSubItem(typedTmp, writer);
                Write(typedTmp, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
            bool tmp5;
            // IsSuccess is always written. False produces 0x10 0x00, so the reader always sees an
            // explicit success flag.
            tmp5 = instance.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(tmp5, writer);
            string tmp7;
            // Trace is omitted when null. An empty string is still written, as a zero-length field
            // 3.
            tmp7 = instance.Trace;
            if (tmp7 != null)
            {
                string typedTmp;
                typedTmp = tmp7;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
            TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> tmp10;
            tmp10 = instance.Data;
            if (tmp10 != null)
            {
                TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> typedTmp;
                typedTmp = tmp10;
                // Data uses field 101. Its tag is (101 << 3) | 2 = 810, which encodes as the two
                // bytes 0xAA 0x06 instead of the single byte used for fields 1–15. The reader's
                // case 101 must use the same number.
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken tok = ProtoWriter.StartSubItem(typedTmp, writer);
                Write(typedTmp, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> Read(TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp2 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            // Error is merged into the existing Error object, if any, and assigned
                            // back only when the nested Read returns non-null.
                            TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Error newtmp3 = obj.Error;
                            TorneVik.Common.Error typedTmp;
                            typedTmp = Read(newtmp3, reader);
                            ProtoReader.EndSubItem(token, reader);
                            if (typedTmp != null)
                            {
                                obj.Error = typedTmp;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp4 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                                ProtoReader.NoteObject(newtmp4, reader);
                                instance = newtmp4;
                            }
                            // Reading IsSuccess overwrites any value already on a passed-in
                            // instance.
                            bool newtmp5 = reader.ReadBoolean();
                            instance.IsSuccess = newtmp5;
                        }
                        continue;
                    case 3:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp6 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                                ProtoReader.NoteObject(newtmp6, reader);
                                instance = newtmp6;
                            }
                            string typedTmp;
                            // Only a non-null Trace replaces the existing one.
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.Trace = typedTmp;
                            }
                        }
                        continue;
                    case 101:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp7 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                                ProtoReader.NoteObject(newtmp7, reader);
                                instance = newtmp7;
                            }
                            // Data is read by the SimpleLeaderboardResponse overload above, which
                            // merges into obj.Data when it already exists. This chains the
                            // envelope to the leaderboard list and its entries.
                            TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> newtmp8 = obj.Data;
                            TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo> typedTmp;
                            typedTmp = Read(newtmp8, reader);
                            ProtoReader.EndSubItem(token, reader);
                            if (typedTmp != null)
                            {
                                obj.Data = typedTmp;
                            }
                        }
                        continue;
                }
                // Fields other than 1, 2, 3 and 101 are skipped after making sure an instance
                // exists.
                if (instance == null)
                {
                    TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp9 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                    ProtoReader.NoteObject(newtmp9, reader);
                    instance = newtmp9;
                }
                reader.SkipField();
            }
            // An empty envelope still returns a new Response with all members at their defaults.
            if (instance == null)
            {
                TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>> newtmp10 = new TorneVik.Common.Response<TorneVik.Common.SimpleLeaderboardResponse<TorneVik.Common.UserInfo>>();
                ProtoReader.NoteObject(newtmp10, reader);
                instance = newtmp10;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.GooglePlayGamesRequest instance, ProtoWriter writer)
        {
            // A subclass of GooglePlayGamesRequest throws here instead of being written as the
            // base type.
            if (instance.GetType() != typeof(TorneVik.Common.GooglePlayGamesRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.GooglePlayGamesRequest), instance.GetType());
            }
            string tmp2;
            tmp2 = instance.AuthCode;
            // AuthCode is the only field. When it is null the message body is empty, and reading
            // that back yields a request whose AuthCode is left unset.
            if (tmp2 != null)
            {
                string typedTmp;
                typedTmp = tmp2;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.GooglePlayGamesRequest Read(TorneVik.Common.GooglePlayGamesRequest instance, ProtoReader reader)
        {
            int num;
            // Loops until the sub-item ends. Only field 1 is recognised, and anything else is
            // skipped.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.GooglePlayGamesRequest newtmp2 = new TorneVik.Common.GooglePlayGamesRequest();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            string typedTmp;
                            typedTmp = reader.ReadString();
                            // Only a non-null string replaces AuthCode, so merging into an
                            // existing request keeps its value otherwise.
                            if (typedTmp != null)
                            {
                                instance.AuthCode = typedTmp;
                            }
                        }
                        continue;
                }
                if (instance == null)
                {
                    TorneVik.Common.GooglePlayGamesRequest newtmp3 = new TorneVik.Common.GooglePlayGamesRequest();
                    ProtoReader.NoteObject(newtmp3, reader);
                    instance = newtmp3;
                }
                reader.SkipField();
            }
            // A zero-length body still produces a new request object, so callers never get null.
            if (instance == null)
            {
                TorneVik.Common.GooglePlayGamesRequest newtmp4 = new TorneVik.Common.GooglePlayGamesRequest();
                ProtoReader.NoteObject(newtmp4, reader);
                instance = newtmp4;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.Attachment instance, ProtoWriter writer)
        {
            // Exact-type check before writing the two string fields.
            if (instance.GetType() != typeof(TorneVik.Common.Attachment))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Attachment), instance.GetType());
            }
            string tmp2;
            // Url and MimeType are each written only when non-null. Either or both may be absent
            // from the wire.
            tmp2 = instance.Url;
            if (tmp2 != null)
            {
                string typedTmp;
                typedTmp = tmp2;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
            string tmp5;
            tmp5 = instance.MimeType;
            if (tmp5 != null)
            {
                string typedTmp;
                typedTmp = tmp5;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.Attachment Read(TorneVik.Common.Attachment instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // One string variable serves both cases, because each case assigns it before use.
                string typedTmp;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Attachment newtmp2 = new TorneVik.Common.Attachment();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            // A field-1 string sets Url. A repeated field 1 overwrites it, so the
                            // last one wins.
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.Url = typedTmp;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Attachment newtmp3 = new TorneVik.Common.Attachment();
                                ProtoReader.NoteObject(newtmp3, reader);
                                instance = newtmp3;
                            }
                            // Field 2 sets MimeType under the same non-null rule.
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.MimeType = typedTmp;
                            }
                        }
                        continue;
                }
                // Unknown fields are skipped, but the Attachment is still created.
                if (instance == null)
                {
                    TorneVik.Common.Attachment newtmp4 = new TorneVik.Common.Attachment();
                    ProtoReader.NoteObject(newtmp4, reader);
                    instance = newtmp4;
                }
                reader.SkipField();
            }
            // An empty sub-item returns a default Attachment. This is the object that Message's
            // case 7 then assigns.
            if (instance == null)
            {
                TorneVik.Common.Attachment newtmp5 = new TorneVik.Common.Attachment();
                ProtoReader.NoteObject(newtmp5, reader);
                instance = newtmp5;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.AttachmentCreateRequest instance, ProtoWriter writer)
        {
            // Exact-type check for the upload request.
            if (instance.GetType() != typeof(TorneVik.Common.AttachmentCreateRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.AttachmentCreateRequest), instance.GetType());
            }
            string tmp2;
            // Base64Payload is written unchanged as an ordinary string field. No base64 encoding
            // or decoding happens here.
            tmp2 = instance.Base64Payload;
            if (tmp2 != null)
            {
                string typedTmp;
                typedTmp = tmp2;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
            string tmp15;
            // MimeType is field 2 and is omitted when null, like Attachment's MimeType.
            tmp15 = instance.MimeType;
            if (tmp15 != null)
            {
                string typedTmp;
                typedTmp = tmp15;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.AttachmentCreateRequest Read(TorneVik.Common.AttachmentCreateRequest instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Shared string holder for both string cases.
                string typedTmp;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.AttachmentCreateRequest newtmp2 = new TorneVik.Common.AttachmentCreateRequest();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            // The payload string is stored as read, without validation of its
                            // contents.
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.Base64Payload = typedTmp;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.AttachmentCreateRequest newtmp3 = new TorneVik.Common.AttachmentCreateRequest();
                                ProtoReader.NoteObject(newtmp3, reader);
                                instance = newtmp3;
                            }
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.MimeType = typedTmp;
                            }
                        }
                        continue;
                }
                // Unrecognised fields are dropped after ensuring an instance exists.
                if (instance == null)
                {
                    TorneVik.Common.AttachmentCreateRequest newtmp4 = new TorneVik.Common.AttachmentCreateRequest();
                    ProtoReader.NoteObject(newtmp4, reader);
                    instance = newtmp4;
                }
                reader.SkipField();
            }
            // An empty body yields a default AttachmentCreateRequest rather than null.
            if (instance == null)
            {
                TorneVik.Common.AttachmentCreateRequest newtmp5 = new TorneVik.Common.AttachmentCreateRequest();
                ProtoReader.NoteObject(newtmp5, reader);
                instance = newtmp5;
            }
            return instance;
        }
        /// <summary>
        /// Writes a sub-item to a proto writer.
        /// </summary>
        static void Write(TorneVik.Common.Message instance, ProtoWriter writer)
        {
            // Message is written only when its runtime type is exactly Message.
            if (instance.GetType() != typeof(TorneVik.Common.Message))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Message), instance.GetType());
            }
            long tmp2;
            tmp2 = instance.Id;
            // Id is always written, even when zero. A value of 0 produces 0x08 0x00.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tmp2, writer);
            string tmp5;
            tmp5 = instance.ConversationId;
            // ConversationId is optional and is omitted when null.
            if (tmp5 != null)
            {
                string typedTmp;
                typedTmp = tmp5;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
            int tmp13;
            tmp13 = instance.SenderUserId;
            // SenderUserId is always written as an int32 varint. Under standard protobuf encoding,
            // a negative value takes ten bytes on the wire.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp13, writer);
            string tmp17;
            tmp17 = instance.Text;
            if (tmp17 != null)
            {
                string typedTmp;
                typedTmp = tmp17;
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(typedTmp, writer);
            }
            TorneVik.Common.MessageType tmp24;
            tmp24 = instance.MessageType;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            TorneVik.Common.MessageType tmp28;
            tmp28 = tmp24;
            // The enum is mapped by name to wire numbers: Text → 1, Attachment → 2. The enum's
            // underlying values do not affect the bytes. Attachment is written as 0x28 0x02, and
            // any other value throws.
            switch (tmp28)
            {
                case TorneVik.Common.MessageType.Text:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case TorneVik.Common.MessageType.Attachment:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, tmp28);
                    break;
            }
            DateTime tmp40;
            tmp40 = instance.SentDate;
            // SentDate is always written. BclHelpers encodes a DateTime as a nested message, which
            // is why the header uses WireType.String.
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(tmp40, writer);
            TorneVik.Common.Attachment tmp43;
            tmp43 = instance.Attachment;
            // Attachment is optional. When present, it is written as field 7 through the
            // Attachment overload of Write, bracketed by StartSubItem/EndSubItem.
            if (tmp43 != null)
            {
                TorneVik.Common.Attachment typedTmp;
                typedTmp = tmp43;
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                SubItemToken tok = ProtoWriter.StartSubItem(typedTmp, writer);
                Write(typedTmp, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        /// <summary>
        /// Reads a sub-item from a proto reader.
        /// </summary>
        static TorneVik.Common.Message Read(TorneVik.Common.Message instance, ProtoReader reader)
        {
            // Holds the decoded MessageType. It is declared outside the loop but assigned in case
            // 5 before every use.
            TorneVik.Common.MessageType newtmp = default(TorneVik.Common.MessageType);
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                int fieldNum;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp2 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp2, reader);
                                instance = newtmp2;
                            }
                            long newtmp3 = reader.ReadInt64();
                            instance.Id = newtmp3;
                        }
                        continue;
                    case 2:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp4 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp4, reader);
                                instance = newtmp4;
                            }
                            string typedTmp;
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.ConversationId = typedTmp;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp5 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp5, reader);
                                instance = newtmp5;
                            }
                            // SenderUserId is read as int32 to match WriteInt32 in the writer.
                            fieldNum = reader.ReadInt32();
                            instance.SenderUserId = fieldNum;
                        }
                        continue;
                    case 4:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp6 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp6, reader);
                                instance = newtmp6;
                            }
                            string typedTmp;
                            typedTmp = reader.ReadString();
                            if (typedTmp != null)
                            {
                                instance.Text = typedTmp;
                            }
                        }
                        continue;
                    case 5:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp7 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp7, reader);
                                instance = newtmp7;
                            }
                            fieldNum = reader.ReadInt32();
                            // This reverses the writer's mapping. Wire value 1 → Text and 2 →
                            // Attachment. Any other number, such as 3, makes ThrowEnumException
                            // throw, so MessageType is never set from an unknown value.
                            switch (fieldNum)
                            {
                                case 1:
                                    newtmp = TorneVik.Common.MessageType.Text;
                                    break;
                                case 2:
                                    newtmp = TorneVik.Common.MessageType.Attachment;
                                    break;
                                default:
                                    reader.ThrowEnumException(typeof(TorneVik.Common.MessageType), fieldNum);
                                    break;
                            }
                            instance.MessageType = newtmp;
                        }
                        continue;
                    case 6:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp8 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp8, reader);
                                instance = newtmp8;
                            }
                            // SentDate is decoded from the BclHelpers nested form and overwrites
                            // any existing value.
                            System.DateTime newtmp9 = ProtoBuf.BclHelpers.ReadDateTime(reader);
                            instance.SentDate = newtmp9;
                        }
                        continue;
                    case 7:
                        {
                            if (instance == null)
                            {
                                TorneVik.Common.Message newtmp10 = new TorneVik.Common.Message();
                                ProtoReader.NoteObject(newtmp10, reader);
                                instance = newtmp10;
                            }
                            // The existing Attachment, if any, receives the incoming Url and
                            // MimeType. It is assigned back only if the nested Read returns
                            // non-null.
                            TorneVik.Common.Message obj = instance;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Attachment newtmp11 = obj.Attachment;
                            TorneVik.Common.Attachment typedTmp;
                            typedTmp = Read(newtmp11, reader);
                            ProtoReader.EndSubItem(token, reader);
                            if (typedTmp != null)
                            {
                                obj.Attachment = typedTmp;
                            }
                        }
                        continue;
                }
                // Field numbers outside 1–7 still trigger creation of the Message before being
                // skipped.
                if (instance == null)
                {
                    TorneVik.Common.Message newtmp12 = new TorneVik.Common.Message();
                    ProtoReader.NoteObject(newtmp12, reader);
                    instance = newtmp12;
                }
                reader.SkipField();
            }
            // An empty message body returns a default Message, so this Read never returns null.
            if (instance == null)
            {
                TorneVik.Common.Message newtmp13 = new TorneVik.Common.Message();
                ProtoReader.NoteObject(newtmp13, reader);
                instance = newtmp13;
            }
            return instance;
        }
    }
}

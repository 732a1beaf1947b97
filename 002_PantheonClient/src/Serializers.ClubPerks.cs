/*
 * Reads and writes club payloads in the protobuf wire format: Response wrappers that carry one
 * club member, a list of club members or the clubs perk table, and also ClubPerkDto,
 * ClubProfileDto and ClubsPerksDto. Each Write emits its fields in ascending field number and
 * skips null references. Each Read loops over field headers until its message ends, creates the
 * target object when the first field arrives and registers it with the reader. Nested values go
 * through the matching Read or Write overload in this class, between StartSubItem and EndSubItem,
 * and those two calls must stay paired for lengths and reader positions to stay correct. The
 * Response wrappers share one layout: Error at field 1, IsSuccess at 2, Trace at 3 and the payload
 * at 101.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;
using TorneVik.Common.Enums;
using TorneVik.Common.Modules;
using TorneVik.Common.Modules.Clubs;

namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Builds or fills a Response whose payload is a list of club members. Passing null creates
        /// a new Response once the first field arrives, and passing an existing one merges the
        /// fields into it. Fields 1 to 3 fill the base Response part, field 101 holds repeated
        /// member sub-messages, and any other field number is skipped. The result is non-null even
        /// when the message is empty.
        /// </summary>
        private static global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> Read(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns zero at the end of the current sub-message or stream, which
            // ends the loop; a positive number selects the field.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (num)
                {
                    // An unknown field number still forces the object into existence, so a message
                    // made only of unknown fields yields an empty Response rather than null.
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                            // NoteObject records the new instance with the reader before any
                            // nested read. The same create-if-null block repeats in every branch
                            // because any field may come first.
                            ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                            obj = oi;
                        }
                        // SkipField consumes the value according to its wire type, which keeps the
                        // reader aligned with the next header.
                        reader.SkipField();
                        continue;
                    case 1:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                            ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                            obj = oi;
                        }
                        // The current Error is passed into the nested Read, so an existing Error
                        // is filled in place rather than replaced by a fresh one.
                        global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
                        // StartSubItem and EndSubItem bracket the length-delimited Error message.
                        // The nested Read stops at its end and EndSubItem moves the reader past
                        // it, so the two calls must stay paired.
                        token = ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error error2 = global::Pantheon.Client.Serializers.Read(error, reader);
                        ProtoReader.EndSubItem(token, reader);
                        global::TorneVik.Common.Error error3 = error2;
                        // A null result leaves the existing Error as it was.
                        if (error3 == null)
                        {
                            continue;
                        }
                        ((global::TorneVik.Common.Response)obj).Error = error3;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                            ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                            obj = oi;
                        }
                        // IsSuccess arrives as a varint field and is read as a boolean.
                        bool flag = reader.ReadBoolean();
                        ((global::TorneVik.Common.Response)obj).IsSuccess = flag;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                            ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                            obj = oi;
                        }
                        // Only a non-null string replaces Trace.
                        string text = reader.ReadString();
                        if (text == null)
                        {
                            continue;
                        }
                        ((global::TorneVik.Common.Response)obj).Trace = text;
                        continue;
                    }
                    // Field 101 leaves the switch and drops to the list-reading code below, while
                    // every other case continues the loop directly.
                    case 101:
                        break;
                }
                if (obj == null)
                {
                    global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                    ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                    obj = oi;
                }
                // list2 keeps the original reference so that the code can tell afterwards whether
                // a new list had to be created.
                List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> list = obj.Data;
                List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> list2 = list;
                if (list == null)
                {
                    list = new List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>();
                }
                // Consecutive entries with the same field number are read in one pass. The do loop
                // reads one ClubMemberDto sub-message, then TryReadFieldHeader consumes the next
                // header only if it is 101 again, and otherwise leaves it for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> list3 = list;
                    token = ProtoReader.StartSubItem(reader);
                    // Each item starts from null, so the nested Read builds a separate member for
                    // every entry instead of reusing one.
                    global::TorneVik.Common.Modules.Clubs.ClubMemberDto item = global::Pantheon.Client.Serializers.Read((global::TorneVik.Common.Modules.Clubs.ClubMemberDto)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Items are appended to the list. If a message has two separate runs of field
                    // 101, with 2 and then 3 members, the second run finds the list the first one
                    // stored and Data ends with 5 entries.
                    list3.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // If Data already held a list, the items were added to it in place and nothing is
                // reassigned. Only a newly created list is stored back into Data.
                list2 = ((list2 == list) ? null : list);
                if (list2 != null)
                {
                    obj.Data = list2;
                }
            }
            // Guarantees a non-null result when the message had no fields at all.
            if (obj == null)
            {
                global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> oi;
                ProtoReader.NoteObject((Response<List<ClubMemberDto>>)(oi = new Response<List<ClubMemberDto>>()), reader);
                obj = oi;
            }
            return obj;
        }
        /// <summary>
        /// Writes a Response that carries a single club member, using the shared Response layout
        /// with the member at field 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> obj, ProtoWriter writer)
        {
            // The type comparison is exact, so an instance of a subclass is rejected through
            // ThrowUnexpectedSubtype rather than written as the base type.
            if (((object)((object)obj).GetType() != (object)typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>), ((object)obj).GetType());
            }
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
            SubItemToken token;
            // Error is optional. A null Error writes no field 1, and a reader that merges into an
            // existing target then keeps that target's Error.
            if (error != null)
            {
                ProtoWriter.WriteFieldHeader(1, (WireType)2, writer);
                token = ProtoWriter.StartSubItem(error, writer);
                global::Pantheon.Client.Serializers.Write(error, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)obj).IsSuccess;
            // IsSuccess is always written as varint field 2, even when it is false.
            ProtoWriter.WriteFieldHeader(2, (WireType)0, writer);
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((global::TorneVik.Common.Response)obj).Trace;
            // Trace is written only when it is non-null.
            if (trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, (WireType)2, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto = obj.Data;
            if (clubMemberDto != null)
            {
                // Wire type 2 marks a length-prefixed payload. StartSubItem opens it, the nested
                // Write fills in the member's fields, and EndSubItem completes the length prefix.
                ProtoWriter.WriteFieldHeader(101, (WireType)2, writer);
                token = ProtoWriter.StartSubItem(clubMemberDto, writer);
                global::Pantheon.Client.Serializers.Write(clubMemberDto, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads a Response that carries one club member. Creation and the layout of fields 1 to 3
        /// match the list variant, but field 101 is a single nested message here instead of a
        /// repeated one.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (num)
                {
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                            ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                            obj = oi;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                            ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                            obj = oi;
                        }
                        global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
                        // Same pairing as in the other Response reader: the Error sub-message must
                        // be closed with EndSubItem before the next header is read.
                        token = ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error error2 = global::Pantheon.Client.Serializers.Read(error, reader);
                        ProtoReader.EndSubItem(token, reader);
                        global::TorneVik.Common.Error error3 = error2;
                        if (error3 == null)
                        {
                            continue;
                        }
                        ((global::TorneVik.Common.Response)obj).Error = error3;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                            ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                            obj = oi;
                        }
                        bool flag = reader.ReadBoolean();
                        ((global::TorneVik.Common.Response)obj).IsSuccess = flag;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                            ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                            obj = oi;
                        }
                        string text = reader.ReadString();
                        if (text == null)
                        {
                            continue;
                        }
                        ((global::TorneVik.Common.Response)obj).Trace = text;
                        continue;
                    }
                    // Field 101 breaks out of the switch to the nested member read below.
                    case 101:
                        break;
                }
                if (obj == null)
                {
                    global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                    ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                    obj = oi;
                }
                // The existing Data is handed to the nested Read, so a second field 101 in the
                // same message merges into the member already read rather than starting a new one.
                global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto = obj.Data;
                token = ProtoReader.StartSubItem(reader);
                global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto2 = global::Pantheon.Client.Serializers.Read(clubMemberDto, reader);
                ProtoReader.EndSubItem(token, reader);
                global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto3 = clubMemberDto2;
                // A null result keeps the previous Data.
                if (clubMemberDto3 == null)
                {
                    continue;
                }
                obj.Data = clubMemberDto3;
            }
            if (obj == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> oi;
                ProtoReader.NoteObject((Response<ClubMemberDto>)(oi = new Response<ClubMemberDto>()), reader);
                obj = oi;
            }
            return obj;
        }
        /// <summary>
        /// Writes a club perk as up to seven fields. The string fields 1, 2, 3, 5 and 6 are skipped
        /// when null, while Flags (field 4) and Quantity (field 7) are value types and are always
        /// written as varints.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubPerkDto obj, ProtoWriter writer)
        {
            // Same exact-type rule as the Response writers: a subclass of ClubPerkDto is rejected.
            if (((object)((object)obj).GetType() != (object)typeof(global::TorneVik.Common.Modules.Clubs.ClubPerkDto)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubPerkDto), ((object)obj).GetType());
            }
            string id = obj.Id;
            if (id != null)
            {
                ProtoWriter.WriteFieldHeader(1, (WireType)2, writer);
                ProtoWriter.WriteString(id, writer);
            }
            string name = obj.Name;
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(2, (WireType)2, writer);
                ProtoWriter.WriteString(name, writer);
            }
            string description = obj.Description;
            if (description != null)
            {
                ProtoWriter.WriteFieldHeader(3, (WireType)2, writer);
                ProtoWriter.WriteString(description, writer);
            }
            // Flags is written as its raw integer, with no check against named values, so combined
            // bits round-trip. Flags with bits 1 and 4 set go out as 5 and read back as 5.
            global::TorneVik.Common.Enums.ClubPerkFlags flags = obj.Flags;
            ProtoWriter.WriteFieldHeader(4, (WireType)0, writer);
            ProtoWriter.WriteInt32((int)flags, writer);
            string icon = obj.Icon;
            if (icon != null)
            {
                ProtoWriter.WriteFieldHeader(5, (WireType)2, writer);
                ProtoWriter.WriteString(icon, writer);
            }
            string perkKey = obj.PerkKey;
            if (perkKey != null)
            {
                ProtoWriter.WriteFieldHeader(6, (WireType)2, writer);
                ProtoWriter.WriteString(perkKey, writer);
            }
            // A negative Quantity is still written as a varint Int32, which takes ten bytes on the
            // wire under protobuf encoding.
            int quantity = obj.Quantity;
            ProtoWriter.WriteFieldHeader(7, (WireType)0, writer);
            ProtoWriter.WriteInt32(quantity, writer);
        }
        /// <summary>
        /// Reads a club perk field by field, creating the object on the first field and skipping
        /// unknown field numbers. Fields absent from the message keep whatever values the new or
        /// passed-in object already had.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubPerkDto Read(global::TorneVik.Common.Modules.Clubs.ClubPerkDto obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                string id;
                switch (num)
                {
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        // The local named id is reused for every string field, and only a non-null
                        // string overwrites the property.
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Id = id;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Name = id;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Description = id;
                        continue;
                    case 4:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        // The Int32 is cast straight to ClubPerkFlags, matching Write, so any
                        // integer is accepted, including values with no named flag.
                        global::TorneVik.Common.Enums.ClubPerkFlags flags = (global::TorneVik.Common.Enums.ClubPerkFlags)reader.ReadInt32();
                        obj.Flags = flags;
                        continue;
                    }
                    case 5:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Icon = id;
                        continue;
                    case 6:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.PerkKey = id;
                        continue;
                    case 7:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                            obj = oi;
                        }
                        int quantity = reader.ReadInt32();
                        obj.Quantity = quantity;
                        continue;
                    }
                }
            }
            // An empty message still returns a new ClubPerkDto.
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubPerkDto oi;
                ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubPerkDto(), reader);
                obj = oi;
            }
            return obj;
        }
        /// <summary>
        /// Writes a club profile. Type and Role are enums that explicit switches map to fixed wire
        /// numbers, and a value outside the listed cases goes to ThrowEnumException instead of
        /// being written.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubProfileDto obj, ProtoWriter writer)
        {
            if (((object)((object)obj).GetType() != (object)typeof(global::TorneVik.Common.Modules.Clubs.ClubProfileDto)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubProfileDto), ((object)obj).GetType());
            }
            // Id, Name and Image are each skipped when null.
            string id = obj.Id;
            if (id != null)
            {
                ProtoWriter.WriteFieldHeader(1, (WireType)2, writer);
                ProtoWriter.WriteString(id, writer);
            }
            string name = obj.Name;
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(2, (WireType)2, writer);
                ProtoWriter.WriteString(name, writer);
            }
            global::TorneVik.Common.Enums.ClubTypes type = obj.Type;
            ProtoWriter.WriteFieldHeader(3, (WireType)0, writer);
            // Open is written as 0 and InviteOnly as 1. The header for field 3 is already written
            // before the switch, so the switch must produce a value or raise.
            switch (type)
            {
                default:
                    ProtoWriter.ThrowEnumException(writer, type);
                    break;
                case global::TorneVik.Common.Enums.ClubTypes.Open:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::TorneVik.Common.Enums.ClubTypes.InviteOnly:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
            }
            string image = obj.Image;
            if (image != null)
            {
                ProtoWriter.WriteFieldHeader(4, (WireType)2, writer);
                ProtoWriter.WriteString(image, writer);
            }
            global::TorneVik.Common.Enums.ClubMembershipRoles role = obj.Role;
            ProtoWriter.WriteFieldHeader(5, (WireType)0, writer);
            // The roles are written as Member 0, Admin 1, FoundingMember 2 and Owner 3.
            switch (role)
            {
                default:
                    ProtoWriter.ThrowEnumException(writer, role);
                    break;
                case global::TorneVik.Common.Enums.ClubMembershipRoles.Member:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case global::TorneVik.Common.Enums.ClubMembershipRoles.Admin:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::TorneVik.Common.Enums.ClubMembershipRoles.FoundingMember:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::TorneVik.Common.Enums.ClubMembershipRoles.Owner:
                    ProtoWriter.WriteInt32(3, writer);
                    break;
            }
        }
        /// <summary>
        /// Reads a club profile. It reverses Write's enum mapping, and an unknown wire number for
        /// Type or Role goes to ThrowEnumException.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubProfileDto Read(global::TorneVik.Common.Modules.Clubs.ClubProfileDto obj, ProtoReader reader)
        {
            // type and role live outside the loop and start at Open and Member. Each is assigned
            // to the object only when its field appears, so a message without field 3 or field 5
            // leaves the object's own value in place.
            global::TorneVik.Common.Enums.ClubTypes type = global::TorneVik.Common.Enums.ClubTypes.Open;
            global::TorneVik.Common.Enums.ClubMembershipRoles role = global::TorneVik.Common.Enums.ClubMembershipRoles.Member;
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                string id;
                int value;
                switch (num)
                {
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Id = id;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Name = id;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        value = reader.ReadInt32();
                        // Reverse of Write's mapping: 0 gives Open and 1 gives InviteOnly, while
                        // any other number, for example 2, goes to ThrowEnumException.
                        switch (value)
                        {
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubTypes), value);
                                break;
                            case 0:
                                type = global::TorneVik.Common.Enums.ClubTypes.Open;
                                break;
                            case 1:
                                type = global::TorneVik.Common.Enums.ClubTypes.InviteOnly;
                                break;
                        }
                        obj.Type = type;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        id = reader.ReadString();
                        if (id == null)
                        {
                            continue;
                        }
                        obj.Image = id;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                            ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                            obj = oi;
                        }
                        value = reader.ReadInt32();
                        // 0 to 3 map to Member, Admin, FoundingMember and Owner. A repeated field
                        // 5 overwrites the earlier role.
                        switch (value)
                        {
                            default:
                                reader.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubMembershipRoles), value);
                                break;
                            case 0:
                                role = global::TorneVik.Common.Enums.ClubMembershipRoles.Member;
                                break;
                            case 1:
                                role = global::TorneVik.Common.Enums.ClubMembershipRoles.Admin;
                                break;
                            case 2:
                                role = global::TorneVik.Common.Enums.ClubMembershipRoles.FoundingMember;
                                break;
                            case 3:
                                role = global::TorneVik.Common.Enums.ClubMembershipRoles.Owner;
                                break;
                        }
                        obj.Role = role;
                        continue;
                }
            }
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubProfileDto oi;
                ProtoReader.NoteObject(oi = new global::TorneVik.Common.Modules.Clubs.ClubProfileDto(), reader);
                obj = oi;
            }
            return obj;
        }
        /// <summary>
        /// Writes the perk table as a repeated field 1, with one length-prefixed entry per
        /// dictionary pair, each written by the KeyValuePair overload. Entries go out in the
        /// dictionary's enumeration order.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubsPerksDto obj, ProtoWriter writer)
        {
            if (((object)((object)obj).GetType() != (object)typeof(global::TorneVik.Common.Modules.Clubs.ClubsPerksDto)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubsPerksDto), ((object)obj).GetType());
            }
            Dictionary<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> levels = obj.Levels;
            // A null Levels writes nothing. An empty dictionary also writes nothing, so a reader
            // cannot tell the two apart.
            if (levels == null)
            {
                return;
            }
            foreach (KeyValuePair<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> item in levels)
            {
                ProtoWriter.WriteFieldHeader(1, (WireType)2, writer);
                // StartSubItem gets no object instance for the pair; it only opens the
                // length-prefixed body.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                global::Pantheon.Client.Serializers.Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads the perk table, gathering every field 1 entry into Levels and skipping any other
        /// field.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubsPerksDto Read(global::TorneVik.Common.Modules.Clubs.ClubsPerksDto obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubsPerksDto oi;
                            ProtoReader.NoteObject((oi = new global::TorneVik.Common.Modules.Clubs.ClubsPerksDto()), reader);
                            obj = oi;
                        }
                        reader.SkipField();
                        continue;
                    case 1:
                    {
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubsPerksDto oi;
                            ProtoReader.NoteObject((oi = new global::TorneVik.Common.Modules.Clubs.ClubsPerksDto()), reader);
                            obj = oi;
                        }
                        // The same reference check as the member list: dictionary2 remembers the
                        // original Levels, so only a newly created dictionary is assigned back.
                        Dictionary<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> levels = obj.Levels;
                        Dictionary<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> dictionary2 = levels;
                        if (levels == null)
                        {
                            levels = new Dictionary<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto>();
                        }
                        // fieldNumber is always 1 here, and TryReadFieldHeader uses it to keep
                        // consuming adjacent entries.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each entry starts from a default pair and is read as its own
                            // sub-message. The pair is added through ICollection.Add, which on a
                            // Dictionary throws ArgumentException if the key is already present.
                            // For example, two entries with key 3, or a key that Levels already
                            // held, stop the read.
                            Dictionary<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> dict = levels;
                            KeyValuePair<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> keyValue = default(KeyValuePair<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto>);
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            KeyValuePair<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto> keyValue2 = global::Pantheon.Client.Serializers.Read(keyValue, reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((ICollection<KeyValuePair<int, global::TorneVik.Common.Modules.Clubs.ClubLevelDto>>)dict).Add(keyValue2);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        dictionary2 = ((dictionary2 == levels) ? null : levels);
                        if (dictionary2 != null)
                        {
                            obj.Levels = dictionary2;
                        }
                        continue;
                    }
                }
            }
            // An empty message still returns a new ClubsPerksDto.
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubsPerksDto oi;
                ProtoReader.NoteObject((oi = new global::TorneVik.Common.Modules.Clubs.ClubsPerksDto()), reader);
                obj = oi;
            }
            return obj;
        }
        /// <summary>
        /// Writes a Response that carries the perk table, using the shared layout: an optional
        /// Error at field 1, IsSuccess always at field 2, an optional Trace at field 3 and the
        /// ClubsPerksDto at field 101 when it is non-null.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubsPerksDto> obj, ProtoWriter writer)
        {
            // Exact-type check as in the other writers.
            if (((object)((object)obj).GetType() != (object)typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubsPerksDto>)))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubsPerksDto>), ((object)obj).GetType());
            }
            // Error, IsSuccess and Trace are read through the base Response type, the same as in
            // the single-member Response writer.
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)obj).Error;
            SubItemToken token;
            if (error != null)
            {
                ProtoWriter.WriteFieldHeader(1, (WireType)2, writer);
                token = ProtoWriter.StartSubItem(error, writer);
                global::Pantheon.Client.Serializers.Write(error, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)obj).IsSuccess;
            ProtoWriter.WriteFieldHeader(2, (WireType)0, writer);
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((global::TorneVik.Common.Response)obj).Trace;
            if (trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, (WireType)2, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            global::TorneVik.Common.Modules.Clubs.ClubsPerksDto clubsPerksDto = obj.Data;
            if (clubsPerksDto != null)
            {
                // The nested Write emits only the Levels entries. A ClubsPerksDto whose Levels is
                // null or empty is therefore written as field 101 with a zero-length body, and it
                // reads back as a ClubsPerksDto with no entries added.
                ProtoWriter.WriteFieldHeader(101, (WireType)2, writer);
                token = ProtoWriter.StartSubItem(clubsPerksDto, writer);
                global::Pantheon.Client.Serializers.Write(clubsPerksDto, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}

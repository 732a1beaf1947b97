/*
 * Protobuf encoders and decoders for the club request messages and a club newsfeed item, plus a
 * decoder for the perks response, written as static Write and Read overloads on the partial
 * Serializers model. Each Write method checks the exact runtime type, then emits fields in
 * field-number order. It skips null strings, lists, dictionaries and nullables, but always writes
 * plain value-type fields. Each Read method loops over field headers until ReadFieldHeader returns
 * zero and merges values into the instance it was given, creating and registering one when that is
 * null. Nested messages and dictionary entries go to other overloads of the same names, wrapped in
 * StartSubItem/EndSubItem pairs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using TorneVik.Common;
using TorneVik.Common.Enums;
using TorneVik.Common.Modules.Clubs;
using TorneVik.Common.Modules.ClubNewsfeed;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Decodes the perks response envelope: field 1 is the Error sub-message, 2 the success
        /// flag, 3 the trace text and 101 the ClubsPerksDto payload. A non-null obj is merged into,
        /// so any field absent from the stream keeps its previous value.
        /// </summary>
        private static Response<ClubsPerksDto> Read(Response<ClubsPerksDto> obj, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns zero at the end of the message or sub-message, which ends
            // the loop. A field number that appears twice is read twice, and the later value wins.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // The instance is created only when the first field arrives. NoteObject
                        // registers it with the reader at once, before any nested sub-message is
                        // read for it.
                        if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
                        Error error;
                        // Error is a length-delimited sub-message. The token from StartSubItem
                        // must go back to EndSubItem, which checks that the nested read used
                        // exactly the declared length. The existing obj.Error is passed in so
                        // repeated occurrences merge into it.
                        var errorToken = ProtoReader.StartSubItem(reader);
                        error = Read(obj.Error, reader);
                        ProtoReader.EndSubItem(errorToken, reader);
                        // A null result leaves the existing Error untouched instead of clearing
                        // it.
                        if (error != null) { obj.Error = error; }
                        break;
                    case 2:
                        if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
                        obj.IsSuccess = reader.ReadBoolean();
                        break;
                    case 3:
                        if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
                        string trace;
                        trace = reader.ReadString();
                        // A null string is never assigned, so an earlier Trace survives.
                        if (trace != null) { obj.Trace = trace; }
                        break;
                    // The payload sits at field 101, so unrecognised numbers such as 4 to 100 fall
                    // to the default branch and are skipped.
                    case 101:
                        if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
                        ClubsPerksDto data;
                        var dataToken = ProtoReader.StartSubItem(reader);
                        // Passing the current Data lets the ClubsPerksDto overload merge into an
                        // existing payload rather than replace it.
                        data = Read(obj.Data, reader);
                        ProtoReader.EndSubItem(dataToken, reader);
                        if (data != null) { obj.Data = data; }
                        break;
                    default:
                        if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
                        // SkipField consumes the unknown field's value using its wire type, so the
                        // loop resumes cleanly at the next header.
                        reader.SkipField();
                        break;
                }
            }
            // An empty message with no fields still produces a fresh registered instance, so this
            // method never returns null.
            if (obj == null) { obj = new Response<ClubsPerksDto>(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes CreateClubRequest as field 1 Name, 2 Type, 3 Image and 4 IsPremiumImage. The
        /// exact-type check rejects subclasses, because their extra members would be silently lost.
        /// </summary>
        private static void Write(CreateClubRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(CreateClubRequest))
                TypeModel.ThrowUnexpectedSubtype(typeof(CreateClubRequest), obj.GetType());
            string name;
            name = obj.Name;
            // A null Name writes no field at all. On decode the Name is then left at whatever the
            // target instance already holds.
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            ClubTypes clubType;
            clubType = obj.Type;
            // The header is written before the value is checked. Only Local and Social are
            // encodable, and any other ClubTypes value throws through ThrowEnumException, which
            // aborts the whole serialization.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            switch (clubType)
            {
                case ClubTypes.Local:
                    ProtoWriter.WriteInt32((int)ClubTypes.Local, writer);
                    break;
                case ClubTypes.Social:
                    ProtoWriter.WriteInt32((int)ClubTypes.Social, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, clubType);
                    break;
            }
            string image;
            image = obj.Image;
            if (image != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(image, writer);
            }
            bool isPremiumImage;
            isPremiumImage = obj.IsPremiumImage;
            // The flag is written even when false, as varint 0, so a decoder always sees field 4
            // from this writer.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isPremiumImage, writer);
        }

        /// <summary>
        /// Decodes CreateClubRequest using the same field numbers as the matching Write. A null obj
        /// is created on first use, and a non-null one is merged into.
        /// </summary>
        private static CreateClubRequest Read(CreateClubRequest obj, ProtoReader reader)
        {
            // The local starts at the enum default. It is overwritten before use because the inner
            // switch either assigns a known member or throws.
            ClubTypes clubType = default(ClubTypes);
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        string name;
                        name = reader.ReadString();
                        if (name != null) { obj.Name = name; }
                        break;
                    case 2:
                        if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        int value;
                        // Only the integer values of Local and Social are accepted. Any other
                        // number throws instead of storing an undefined enum value in Type.
                        switch (value = reader.ReadInt32())
                        {
                            case (int)ClubTypes.Local: clubType = ClubTypes.Local; break;
                            case (int)ClubTypes.Social: clubType = ClubTypes.Social; break;
                            default: reader.ThrowEnumException(typeof(ClubTypes), value); break;
                        }
                        obj.Type = clubType;
                        break;
                    case 3:
                        if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        string image;
                        image = reader.ReadString();
                        if (image != null) { obj.Image = image; }
                        break;
                    case 4:
                        if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        bool isPremiumImage;
                        isPremiumImage = reader.ReadBoolean();
                        // The bool is assigned directly because a value type cannot be null, so
                        // field 4 present with 0 sets the flag to false.
                        obj.IsPremiumImage = isPremiumImage;
                        break;
                    default:
                        if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            // No fields at all still yields a new, registered CreateClubRequest.
            if (obj == null) { obj = new CreateClubRequest(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes SearchClubsRequest as field 1 Name, 2 Type and 3 Token. Type is nullable here,
        /// unlike in the create and update requests.
        /// </summary>
        private static void Write(SearchClubsRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(SearchClubsRequest))
                TypeModel.ThrowUnexpectedSubtype(typeof(SearchClubsRequest), obj.GetType());
            string name;
            name = obj.Name;
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            ClubTypes clubType; bool hasType;
            var type = obj.Type;
            // A null Type writes no field 2, which the decoder reads as "no type filter" by
            // leaving Type unset.
            hasType = type != null;
            if (hasType)
            {
                // GetValueOrDefault is safe here because hasType has already confirmed a value.
                // The same two-value enum check then applies as in CreateClubRequest.
                clubType = type.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                switch (clubType)
                {
                    case ClubTypes.Local:
                        ProtoWriter.WriteInt32((int)ClubTypes.Local, writer);
                        break;
                    case ClubTypes.Social:
                        ProtoWriter.WriteInt32((int)ClubTypes.Social, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, clubType);
                        break;
                }
            }
            string token;
            token = obj.Token;
            // A null Token is omitted. Any string, including an empty one, is written as a
            // length-prefixed field 3.
            if (token != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(token, writer);
            }
        }

        /// <summary>
        /// Decodes SearchClubsRequest. Field 2 turns the nullable Type into a value, and the
        /// absence of field 2 leaves Type as it was, which is null for a freshly created instance.
        /// </summary>
        private static SearchClubsRequest Read(SearchClubsRequest obj, ProtoReader reader)
        {
            ClubTypes clubType = default(ClubTypes); int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null) { obj = new SearchClubsRequest(); ProtoReader.NoteObject(obj, reader); }
                        string name;
                        name = reader.ReadString();
                        if (name != null) { obj.Name = name; }
                        break;
                    case 2:
                        if (obj == null) { obj = new SearchClubsRequest(); ProtoReader.NoteObject(obj, reader); }
                        int value;
                        // Values other than Local and Social throw, so Type never receives an
                        // unknown enum value.
                        switch (value = reader.ReadInt32())
                        {
                            case (int)ClubTypes.Local: clubType = ClubTypes.Local; break;
                            case (int)ClubTypes.Social: clubType = ClubTypes.Social; break;
                            default: reader.ThrowEnumException(typeof(ClubTypes), value); break;
                        }
                        // Wrapping the decoded enum makes HasValue true whenever field 2 was
                        // present, even when its value equals the enum default.
                        ClubTypes? type = clubType;
                        obj.Type = type;
                        break;
                    case 3:
                        if (obj == null) { obj = new SearchClubsRequest(); ProtoReader.NoteObject(obj, reader); }
                        string token;
                        token = reader.ReadString();
                        if (token != null) { obj.Token = token; }
                        break;
                    default:
                        if (obj == null) { obj = new SearchClubsRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message returns a new SearchClubsRequest whose Type is still null.
            if (obj == null) { obj = new SearchClubsRequest(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes UpdateClubMembershipRequest as field 1 Action, repeated field 2 UserIds and
        /// optional field 3 NewLeaderId.
        /// </summary>
        private static void Write(UpdateClubMembershipRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(UpdateClubMembershipRequest))
                TypeModel.ThrowUnexpectedSubtype(typeof(UpdateClubMembershipRequest), obj.GetType());
            ClubMembershipUpdates action;
            action = obj.Action;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // Exactly six membership actions are encodable, and any other value throws after the
            // field header has been written.
            switch (action)
            {
                case ClubMembershipUpdates.Accept:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.Accept, writer);
                    break;
                case ClubMembershipUpdates.Deny:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.Deny, writer);
                    break;
                case ClubMembershipUpdates.Leave:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.Leave, writer);
                    break;
                case ClubMembershipUpdates.RemoveAdmin:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.RemoveAdmin, writer);
                    break;
                case ClubMembershipUpdates.SetAdmin:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.SetAdmin, writer);
                    break;
                case ClubMembershipUpdates.TransferLeadership:
                    ProtoWriter.WriteInt32((int)ClubMembershipUpdates.TransferLeadership, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, action);
                    break;
            }
            // Each id is written as its own field-2 varint, not packed. For example, [5, 9]
            // becomes header 2, 5, header 2, 9. A null or empty list writes nothing, so a decoder
            // cannot tell the two apart.
            List<int> userIds;
            userIds = obj.UserIds;
            if (userIds != null)
            {
                var list = userIds;
                using (var enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var userId = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(userId, writer);
                    }
                }
            }
            int? newLeaderId;
            newLeaderId = obj.NewLeaderId;
            // NewLeaderId is emitted only when it has a value. Zero is still written, because the
            // test is on null and not on the number.
            if (newLeaderId != null)
            {
                var leaderId = newLeaderId.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(leaderId, writer);
            }
        }

        /// <summary>
        /// Decodes UpdateClubMembershipRequest. Repeated user ids are appended to any list already
        /// on obj rather than replacing it.
        /// </summary>
        private static UpdateClubMembershipRequest Read(UpdateClubMembershipRequest obj, ProtoReader reader)
        {
            ClubMembershipUpdates action = default(ClubMembershipUpdates); int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null) { obj = new UpdateClubMembershipRequest(); ProtoReader.NoteObject(obj, reader); }
                        int value;
                        // The six recognised action codes map back to their members, and any other
                        // integer throws.
                        switch (value = reader.ReadInt32())
                        {
                            case (int)ClubMembershipUpdates.Accept: action = ClubMembershipUpdates.Accept; break;
                            case (int)ClubMembershipUpdates.Deny: action = ClubMembershipUpdates.Deny; break;
                            case (int)ClubMembershipUpdates.Leave: action = ClubMembershipUpdates.Leave; break;
                            case (int)ClubMembershipUpdates.RemoveAdmin: action = ClubMembershipUpdates.RemoveAdmin; break;
                            case (int)ClubMembershipUpdates.SetAdmin: action = ClubMembershipUpdates.SetAdmin; break;
                            case (int)ClubMembershipUpdates.TransferLeadership: action = ClubMembershipUpdates.TransferLeadership; break;
                            default: reader.ThrowEnumException(typeof(ClubMembershipUpdates), value); break;
                        }
                        obj.Action = action;
                        break;
                    case 2:
                        if (obj == null) { obj = new UpdateClubMembershipRequest(); ProtoReader.NoteObject(obj, reader); }
                        // The existing list is kept in original so the method can later tell
                        // whether it appended in place or built a new list.
                        var userIds = obj.UserIds;
                        List<int> original = userIds;
                        if (userIds == null) { userIds = new List<int>(); }
                        // Accepts both encodings. A length-delimited field 2 is a packed run of
                        // varints read until the sub-item ends. Otherwise the else branch reads
                        // one varint, and TryReadFieldHeader keeps reading while the next header
                        // is field 2 again. For example, three consecutive unpacked ids are all
                        // taken in one pass.
                        if (reader.WireType == WireType.String)
                        {
                            var packedToken = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                userIds.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else { var fieldNumber = reader.FieldNumber; do { userIds.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(fieldNumber)); }
                        // If the list already existed, the ids were added in place and no
                        // assignment is needed. Only a list created above is stored back on obj.
                        original = ((original == userIds) ? null : userIds);
                        if (original != null) { obj.UserIds = original; }
                        break;
                    case 3:
                        if (obj == null) { obj = new UpdateClubMembershipRequest(); ProtoReader.NoteObject(obj, reader); }
                        // Any field 3 sets NewLeaderId, including 0. When field 3 is absent, the
                        // property keeps its previous value.
                        int leaderId; leaderId = reader.ReadInt32();
                        int? newLeaderId = leaderId;
                        obj.NewLeaderId = newLeaderId;
                        break;
                    default:
                        if (obj == null) { obj = new UpdateClubMembershipRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null) { obj = new UpdateClubMembershipRequest(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes UpdateClubRequest with the same field layout and rules as CreateClubRequest:
        /// field 1 Name, 2 Type, 3 Image and 4 IsPremiumImage.
        /// </summary>
        private static void Write(UpdateClubRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(UpdateClubRequest))
                TypeModel.ThrowUnexpectedSubtype(typeof(UpdateClubRequest), obj.GetType());
            string name;
            name = obj.Name;
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            ClubTypes clubType;
            clubType = obj.Type;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // As in the create request, only Local and Social are encodable, and other values
            // throw after the header.
            switch (clubType)
            {
                case ClubTypes.Local:
                    ProtoWriter.WriteInt32((int)ClubTypes.Local, writer);
                    break;
                case ClubTypes.Social:
                    ProtoWriter.WriteInt32((int)ClubTypes.Social, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, clubType);
                    break;
            }
            string image;
            image = obj.Image;
            if (image != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(image, writer);
            }
            bool isPremiumImage;
            isPremiumImage = obj.IsPremiumImage;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isPremiumImage, writer);
        }

        /// <summary>
        /// Decodes UpdateClubRequest with the same merge and lazy-creation rules as the
        /// CreateClubRequest reader.
        /// </summary>
        private static UpdateClubRequest Read(UpdateClubRequest obj, ProtoReader reader)
        {
            ClubTypes clubType = default(ClubTypes); int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        string name;
                        name = reader.ReadString();
                        if (name != null) { obj.Name = name; }
                        break;
                    case 2:
                        if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        int value;
                        // Only the Local and Social codes are accepted. Any other code throws
                        // before Type is assigned.
                        switch (value = reader.ReadInt32())
                        {
                            case (int)ClubTypes.Local: clubType = ClubTypes.Local; break;
                            case (int)ClubTypes.Social: clubType = ClubTypes.Social; break;
                            default: reader.ThrowEnumException(typeof(ClubTypes), value); break;
                        }
                        obj.Type = clubType;
                        break;
                    case 3:
                        if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        string image;
                        image = reader.ReadString();
                        if (image != null) { obj.Image = image; }
                        break;
                    case 4:
                        if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        bool isPremiumImage;
                        isPremiumImage = reader.ReadBoolean();
                        obj.IsPremiumImage = isPremiumImage;
                        break;
                    default:
                        if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null) { obj = new UpdateClubRequest(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }

        /// <summary>
        /// Encodes ClubNewsfeedItemDto as field 1 Id, 2 Timestamp, 3 ItemType and repeated field 4
        /// for each entry of Params.
        /// </summary>
        private static void Write(ClubNewsfeedItemDto obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(ClubNewsfeedItemDto))
                TypeModel.ThrowUnexpectedSubtype(typeof(ClubNewsfeedItemDto), obj.GetType());
            string id;
            id = obj.Id;
            if (id != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(id, writer);
            }
            DateTime timestamp;
            timestamp = obj.Timestamp;
            // The timestamp is always written, even at its default value. BclHelpers writes a
            // DateTime as a length-delimited sub-message, which is why the wire type here is
            // String rather than Variant.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            BclHelpers.WriteDateTime(timestamp, writer);
            string itemType;
            itemType = obj.ItemType;
            if (itemType != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(itemType, writer);
            }
            Dictionary<string, string> parameters;
            parameters = obj.Params;
            // A null Params writes nothing. Otherwise each key/value pair becomes its own field-4
            // sub-message, in the dictionary's enumeration order.
            if (parameters != null)
            {
                var dictionary = parameters;
                using (var enumerator = dictionary.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var entry = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        // Passing null to StartSubItem begins a length-prefixed sub-message
                        // without an owning object. The KeyValuePair overload fills in the entry
                        // body before EndSubItem closes it.
                        var entryToken = ProtoWriter.StartSubItem(null, writer);
                        Write(entry, writer);
                        ProtoWriter.EndSubItem(entryToken, writer);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes ClubNewsfeedItemDto, merging into obj when one is supplied and adding decoded
        /// Params entries to any dictionary already present.
        /// </summary>
        private static ClubNewsfeedItemDto Read(ClubNewsfeedItemDto obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
                        string id;
                        id = reader.ReadString();
                        if (id != null) { obj.Id = id; }
                        break;
                    case 2:
                        if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
                        DateTime timestamp;
                        // BclHelpers.ReadDateTime reads the sub-message format that WriteDateTime
                        // produced for field 2.
                        timestamp = BclHelpers.ReadDateTime(reader);
                        obj.Timestamp = timestamp;
                        break;
                    case 3:
                        if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
                        string itemType;
                        itemType = reader.ReadString();
                        if (itemType != null) { obj.ItemType = itemType; }
                        break;
                    case 4:
                        if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
                        // The existing dictionary is remembered in original so that, after the
                        // loop, a newly created dictionary can be told apart from one filled in
                        // place.
                        var parameters = obj.Params;
                        Dictionary<string, string> original = parameters;
                        if (parameters == null) { parameters = new Dictionary<string, string>(); }
                        // The loop reads one entry per field-4 sub-message and continues while
                        // TryReadFieldHeader finds another field 4 immediately after. A field 4
                        // that appears later, after other fields, re-enters this case and adds to
                        // the same dictionary.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            var target = parameters;
                            var emptyEntry = default(KeyValuePair<string, string>);
                            var entryToken = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, string> entry;
                            // Each entry starts from a default KeyValuePair, and the pair overload
                            // fills it from the sub-message. The pair is then added through
                            // ICollection, which for a Dictionary throws on a key already present,
                            // including a key already held by an existing Params.
                            entry = Read(emptyEntry, reader);
                            ProtoReader.EndSubItem(entryToken, reader);
                            ((ICollection<KeyValuePair<string, string>>)target).Add(entry);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Only a dictionary created in this case is assigned. An existing Params
                        // has already received its entries directly.
                        original = ((original == parameters) ? null : parameters);
                        if (original != null) { obj.Params = original; }
                        break;
                    default:
                        if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            // With no fields, a new registered ClubNewsfeedItemDto is returned, with Params left
            // as the constructor sets it.
            if (obj == null) { obj = new ClubNewsfeedItemDto(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
    }
}

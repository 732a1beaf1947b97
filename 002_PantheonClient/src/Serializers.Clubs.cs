/*
 * Converts the club DTOs to and from the protobuf wire format through static Read and Write
 * overloads on the partial Serializers type model, covering ClubConfigsDto, ClubDto and the
 * Response wrappers that carry them. Each Read walks field headers until the reader reports none
 * left. It creates its target on the first field it sees and passes any existing nested value to
 * the matching Read, so incoming data merges into it. Each Write rejects subclasses, then emits
 * fields in ascending number order, wrapping nested messages in StartSubItem/EndSubItem pairs and
 * calling the matching Serializers overload. Response wrappers put Error, IsSuccess and Trace in
 * fields 1 to 3 and the payload in field 101.
 */
using Pantheon.Client;
namespace Pantheon.Client
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    using global::ProtoBuf.Meta;
    using global::TorneVik.Common.Modules.Clubs;
    using global::TorneVik.Common;
    
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Fills a ClubConfigsDto from the reader, merging into instance when one is passed and
        /// otherwise creating one; it never returns null, because an empty message still ends with
        /// a new default object.
        /// </summary>
        private static ClubConfigsDto Read(ClubConfigsDto instance, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number, or zero or less once the current
            // message or sub-message is exhausted, which ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Every case creates the object lazily on its first field, so the same
                        // code works for both merging and fresh reads.
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            // The new object is registered with the reader right after creation
                            // and before any field is assigned, which lets the reader track it as
                            // the object currently being built.
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Integer settings arrive as varints; a field that is absent from the
                        // stream leaves the property at whatever value the instance already had.
                        int @field = source.ReadInt32();
                        instance.MaxMemberCapacity = @field;
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.SearchSetSize = @field;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.MaxCoLeaders = @field;
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        string @field2 = source.ReadString();
                        // A null string from the reader is ignored, so CostCurrency keeps its
                        // previous or default value rather than being cleared.
                        if (@field2 != null)
                        {
                            instance.CostCurrency = @field2;
                        }
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.CreationCost = @field;
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.PremiumImageCost = @field;
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.MaximumLevel = @field;
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field2 = source.ReadString();
                        if (@field2 != null)
                        {
                            instance.DefaultImage = @field2;
                        }
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.ActivityPercent = @field;
                        continue;
                    case 10:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.ActivityDays = @field;
                        continue;
                    case 11:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.JoinRandomRetries = @field;
                        continue;
                    case 12:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.FindUnassignedBotRetries = @field;
                        continue;
                    case 13:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.BotDemotionInterval = @field;
                        continue;
                    case 14:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.ReserveFreeSlots = @field;
                        continue;
                    case 15:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.StorePurchaseTeamBonusMinPrice = @field;
                        continue;
                    case 16:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The map is a repeated field of key/value entry sub-messages; an existing
                        // dictionary on the instance is reused so entries from several occurrences
                        // accumulate in one collection.
                        Dictionary<string, int> value = instance.StorePurchaseTeamBonusRewards;
                        Dictionary<string, int> existing = value;
                        if (value == null)
                        {
                            value = new Dictionary<string, int>();
                        }
                        // The field number is captured so the do/while below keeps consuming
                        // consecutive entries of the same field without returning to the outer
                        // switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            Dictionary<string, int> target = value;
                            KeyValuePair<string, int> keyValuePair = default(KeyValuePair<string, int>);
                            KeyValuePair<string, int> item = keyValuePair;
                            // Each entry is its own length-delimited sub-message; the token
                            // returned here must be handed to EndSubItem so the reader resumes at
                            // the right offset after the entry.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            KeyValuePair<string, int> item2 = Serializers.Read(item, source);
                            // The pair is then added through ICollection.Add, which on a
                            // Dictionary throws ArgumentException if the key is already present,
                            // so a stream that repeats a key fails instead of overwriting.
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            ((ICollection<KeyValuePair<string, int>>)target).Add(item2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Only a newly created dictionary needs assigning: with no dictionary
                        // present, two entries go into a fresh dictionary that is then set on the
                        // instance; with an existing one holding a single entry, the two entries
                        // are appended in place and the property is left untouched.
                        value = ((existing == value) ? null : value);
                        if (value != null)
                        {
                            instance.StorePurchaseTeamBonusRewards = value;
                        }
                        continue;
                    case 17:
                        if (instance == null)
                        {
                            instance = new ClubConfigsDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.MembersOnlineThresholdMinutes = @field;
                        continue;
                }
                // Unrecognised field numbers fall out of the switch; the object is still created
                // so that a message holding only unknown fields yields an empty instance, and
                // SkipField discards the payload so newer senders do not break this reader.
                if (instance == null)
                {
                    instance = new ClubConfigsDto();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
            }
            // Reached when the stream held no fields at all and no instance was passed in; the
            // caller still gets a default object.
            if (instance == null)
            {
                instance = new ClubConfigsDto();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Writes a configuration response as fields 1 to 3 from the Response base and field 101
        /// for the ClubConfigsDto payload.
        /// </summary>
        private static void Write(Response<ClubConfigsDto> obj, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact generic type is accepted; a subclass would carry members this
            // serializer does not know, so ThrowUnexpectedSubtype raises instead of silently
            // dropping them.
            if (((object)obj).GetType() != typeof(Response<ClubConfigsDto>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<ClubConfigsDto>), ((object)obj).GetType());
            }
            // Error is written as a length-delimited sub-message and omitted when null, so a
            // reader sees no field 1 for successful responses without an error.
            Error error = ((Response)obj).Error;
            if (error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Serializers.Write(error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            bool isSuccess = ((Response)obj).IsSuccess;
            // IsSuccess is written unconditionally, even when false, so field 2 is always present
            // on the wire.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = ((Response)obj).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            ClubConfigsDto data = obj.Data;
            if (data != null)
            {
                // The payload sits at field 101, well clear of the base fields 1 to 3, and is
                // nested as a sub-message whose length is filled in by EndSubItem.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(data, dest);
                Serializers.Write(data, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }
        
        /// <summary>
        /// Reads a configuration response, merging into instance if given; it pairs with the Write
        /// overload above and uses the same field numbers.
        /// </summary>
        private static Response<ClubConfigsDto> Read(Response<ClubConfigsDto> instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new Response<ClubConfigsDto>();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The current Error is passed down so its nested Read can merge into the
                        // existing object rather than replace it.
                        Error currentError = ((Response)instance).Error;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        Error error = Serializers.Read(currentError, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Error error2 = error;
                        // The property is assigned only when the nested Read returns a value, so
                        // an existing Error is never overwritten with null.
                        if (error2 != null)
                        {
                            ((Response)instance).Error = error2;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new Response<ClubConfigsDto>();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        bool isSuccess = source.ReadBoolean();
                        ((Response)instance).IsSuccess = isSuccess;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new Response<ClubConfigsDto>();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        string text = source.ReadString();
                        if (text != null)
                        {
                            ((Response)instance).Trace = text;
                        }
                        continue;
                    case 101:
                        if (instance == null)
                        {
                            instance = new Response<ClubConfigsDto>();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // As with Error, the existing Data is handed to the ClubConfigsDto Read
                        // above, which merges into it or creates one when it is null.
                        ClubConfigsDto currentData = instance.Data;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        ClubConfigsDto clubConfigsDto = Serializers.Read(currentData, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        ClubConfigsDto clubConfigsDto2 = clubConfigsDto;
                        if (clubConfigsDto2 != null)
                        {
                            instance.Data = clubConfigsDto2;
                        }
                        continue;
                }
                if (instance == null)
                {
                    instance = new Response<ClubConfigsDto>();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
            }
            if (instance == null)
            {
                instance = new Response<ClubConfigsDto>();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Writes a ClubDto as twelve numbered fields; strings and nested objects are skipped when
        /// null, while enums, integers and the creation date are always written.
        /// </summary>
        private static void Write(ClubDto obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(ClubDto))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ClubDto), ((object)obj).GetType());
            }
            string id = obj.Id;
            if (id != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(id, dest);
            }
            string name = obj.Name;
            if (name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(name, dest);
            }
            TorneVik.Common.Enums.ClubTypes type = obj.Type;
            // The header is written before the value is mapped, so an unknown enum value throws
            // after field 3's header is already in the output.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            // ClubTypes is mapped explicitly: Open becomes 0 and Closed becomes 1, and any other
            // value raises an enum exception instead of writing an undefined number.
            switch (type)
            {
                case TorneVik.Common.Enums.ClubTypes.Open:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case TorneVik.Common.Enums.ClubTypes.Closed:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, type);
                    break;
            }
            // Written as a plain int32 varint, so a negative offset such as -120 takes ten bytes
            // on the wire, while 60 takes one.
            int timeZoneDiffInMins = obj.TimeZoneDiffInMins;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(timeZoneDiffInMins, dest);
            string image = obj.Image;
            if (image != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(image, dest);
            }
            List<ClubMemberDto> members = obj.Members;
            if (members != null)
            {
                // Each member becomes its own occurrence of field 6, in list order; an empty list
                // writes nothing, so on the wire it looks the same as a null list.
                foreach (ClubMemberDto current in members)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Serializers.Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Points, level, average member level and capacity are written even when zero, so they
            // are always present for the reader.
            int clubPoints = obj.ClubPoints;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(clubPoints, dest);
            int level = obj.Level;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(level, dest);
            int averageMemberLevel = obj.AverageMemberLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(averageMemberLevel, dest);
            ClubInventoryDto inventory = obj.Inventory;
            if (inventory != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(inventory, dest);
                Serializers.Write(inventory, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            DateTime createdOn = obj.CreatedOn;
            // The DateTime goes through protobuf-net's BclHelpers, which encode it as a nested
            // structure; that is why the header uses the length-delimited String wire type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(createdOn, dest);
            int membersCapacity = obj.MembersCapacity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(membersCapacity, dest);
        }
        
        /// <summary>
        /// Fills a ClubDto from the reader, merging into instance when one is passed; like the
        /// other Reads it returns a default object for an empty message.
        /// </summary>
        private static ClubDto Read(ClubDto instance, ProtoBuf.ProtoReader source)
        {
            // The enum value is held in a local outside the loop and reassigned each time field 3
            // appears.
            TorneVik.Common.Enums.ClubTypes type = default(TorneVik.Common.Enums.ClubTypes);
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        string text = source.ReadString();
                        if (text != null)
                        {
                            instance.Id = text;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        text = source.ReadString();
                        if (text != null)
                        {
                            instance.Name = text;
                        }
                        continue;
                    case 3:
                    {
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Decoding mirrors the write mapping: 0 is Open and 1 is Closed. Any other
                        // number raises an enum exception naming ClubTypes and the bad value, so a
                        // club type added by the sender fails here instead of passing through.
                        int num2 = source.ReadInt32();
                        switch (num2)
                        {
                            case 0:
                                type = TorneVik.Common.Enums.ClubTypes.Open;
                                break;
                            case 1:
                                type = TorneVik.Common.Enums.ClubTypes.Closed;
                                break;
                            default:
                                source.ThrowEnumException(typeof(TorneVik.Common.Enums.ClubTypes), num2);
                                break;
                        }
                        instance.Type = type;
                        continue;
                    }
                    case 4:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int @field = source.ReadInt32();
                        instance.TimeZoneDiffInMins = @field;
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        text = source.ReadString();
                        if (text != null)
                        {
                            instance.Image = text;
                        }
                        continue;
                    case 6:
                    {
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // An existing Members list is kept and appended to, so a merge read adds
                        // the incoming members after those already present.
                        List<ClubMemberDto> existing = instance.Members;
                        List<ClubMemberDto> list = existing;
                        if (existing == null)
                        {
                            list = new List<ClubMemberDto>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<ClubMemberDto> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each member is read into a fresh object (null target), so elements
                            // are never merged with existing entries in the list.
                            ClubMemberDto item = Serializers.Read((ClubMemberDto)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Same rule as the dictionary above: with Members null, three incoming
                        // members fill a new list that is assigned; with an existing list of two,
                        // the three are appended to make five, and the property is not reassigned.
                        list = ((list == existing) ? null : list);
                        if (list != null)
                        {
                            instance.Members = list;
                        }
                        continue;
                    }
                    case 7:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.ClubPoints = @field;
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.Level = @field;
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.AverageMemberLevel = @field;
                        continue;
                    case 10:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Inventory is merged in place through its own Read when present; a null
                        // result leaves the property as it was.
                        ClubInventoryDto currentInventory = instance.Inventory;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        ClubInventoryDto clubInventoryDto = Serializers.Read(currentInventory, source);
                        ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        ClubInventoryDto clubInventoryDto2 = clubInventoryDto;
                        if (clubInventoryDto2 != null)
                        {
                            instance.Inventory = clubInventoryDto2;
                        }
                        continue;
                    case 11:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The date is read with the BclHelpers counterpart of the writer, so both
                        // sides must use the same DateTime encoding.
                        DateTime createdOn = ProtoBuf.BclHelpers.ReadDateTime(source);
                        instance.CreatedOn = createdOn;
                        continue;
                    case 12:
                        if (instance == null)
                        {
                            instance = new ClubDto();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        @field = source.ReadInt32();
                        instance.MembersCapacity = @field;
                        continue;
                }
                if (instance == null)
                {
                    instance = new ClubDto();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
            }
            if (instance == null)
            {
                instance = new ClubDto();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Writes a response whose payload is a list of clubs, using the same base fields 1 to 3 as
        /// the single-payload response.
        /// </summary>
        private static void Write(Response<List<ClubDto>> obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != typeof(Response<List<ClubDto>>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Response<List<ClubDto>>), ((object)obj).GetType());
            }
            Error error = ((Response)obj).Error;
            if (error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
                Serializers.Write(error, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            bool isSuccess = ((Response)obj).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = ((Response)obj).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(trace, dest);
            }
            // The list has no wrapper message: each club is written as a separate occurrence of
            // field 101, so an empty or null list emits no field 101 and a reader cannot tell the
            // two apart.
            List<ClubDto> data = obj.Data;
            if (data != null)
            {
                // Elements are written in list order, each as its own length-delimited sub-message
                // produced by the ClubDto Write above.
                foreach (ClubDto current in data)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Serializers.Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
                }
            }
        }
    }
}

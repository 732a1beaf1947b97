/*
 * Reads and writes protobuf wire data for club DTOs and for the Response wrappers that carry them,
 * using one static Write and Read pair per type on the Serializers type model. Write methods emit
 * fields in ascending number order. They nest child objects as length-prefixed sub-items bracketed
 * by StartSubItem and EndSubItem, and they call the overload that matches the child's type. Read
 * methods loop over field headers, create the target lazily, register it with NoteObject, merge
 * into any instance passed in and skip unknown fields. Repeated fields get one header per element
 * and are read back by consuming consecutive headers with the same number into an existing or new
 * collection.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Pantheon.Client
{

    /// <summary>
    /// Has methods for serializing and deserializing various types.
    /// </summary>
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Deserializes a Response whose Data is a list of ClubDto, filling obj when one is passed
        /// and creating one otherwise. Field 1 is Error, 2 is IsSuccess, 3 is Trace and 101 is one
        /// Data entry, repeated as needed.
        /// </summary>
        private static global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> Read(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns the next field number, or zero at the end of the current
            // message or sub-item. The loop therefore stops exactly at the boundary that the
            // caller's StartSubItem set up.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // One token variable serves every nested read in an iteration. Each StartSubItem
                // must be closed by its EndSubItem before the next header is read, or the reader's
                // position and the sub-item limits fall out of step.
                global::ProtoBuf.SubItemToken token;
                // Field numbers must match the ones the matching writer emits. Changing a number
                // here without changing it there breaks existing data.
                switch (num)
                {
                    case 1:
                        // The instance is created only once a field actually arrives. NoteObject
                        // registers it with the reader so that any reference tracking sees the
                        // same object this method returns.
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> typedObj = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                            global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
                            obj = typedObj;
                        }
                        // The current Error is passed into Read so that an Error already present
                        // is filled in place rather than rebuilt.
                        global::TorneVik.Common.Error value = obj.Error;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error val = Read(value, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        global::TorneVik.Common.Error value1 = val;
                        // The nested Read returns the Error it populated. The property is assigned
                        // only when that result is non-null, so a present Error is never cleared
                        // by this case.
                        if (value1 != null)
                        {
                            obj.Error = value1;
                        }
                        break;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> typedObj1 = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                            global::ProtoBuf.ProtoReader.NoteObject(typedObj1, reader);
                            obj = typedObj1;
                        }
                        // On the wire a bool is a varint, so any nonzero value reads as true.
                        bool value2 = reader.ReadBoolean();
                        obj.IsSuccess = value2;
                        break;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> response = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                            global::ProtoBuf.ProtoReader.NoteObject(response, reader);
                            obj = response;
                        }
                        string str = reader.ReadString();
                        // Trace is set only from a non-null string; otherwise the previous value
                        // stays.
                        if (str != null)
                        {
                            obj.Trace = str;
                        }
                        break;
                    case 101:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> response1 = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                            global::ProtoBuf.ProtoReader.NoteObject(response1, reader);
                            obj = response1;
                        }
                        // data starts as the existing list, and clubDtos keeps the original
                        // reference. Comparing the two after the loop shows whether a new list was
                        // created and must be stored on obj.
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto> data = obj.Data;
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto> clubDtos = data;
                        if (data == null)
                        {
                            data = new global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                        }
                        // Remembers 101 so that TryReadFieldHeader can take in the following
                        // entries of the same field. It returns false at the first header with a
                        // different number and leaves that header for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto> clubDtos1 = data;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read with a null target, so every entry becomes a
                            // new ClubDto and is never merged into an existing one.
                            global::TorneVik.Common.Modules.Clubs.ClubDto clubDto = Read((global::TorneVik.Common.Modules.Clubs.ClubDto)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            clubDtos1.Add(clubDto);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Example: Data was null and three consecutive 101 entries arrive, so a
                        // new three-item list is stored. If Data already held two items, the three
                        // are appended to that same list and nothing is reassigned. A later,
                        // non-adjacent run of 101 re-enters this case and appends to the list
                        // already stored.
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto> clubDtos2 = clubDtos != data ? data : null;
                        if (clubDtos2 != null)
                        {
                            obj.Data = clubDtos2;
                        }
                        break;
                    // Unknown field numbers are skipped according to their wire type, so a message
                    // carrying extra fields still parses. The object is still created, so the
                    // result is never null.
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> typedObj2 = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                            global::ProtoBuf.ProtoReader.NoteObject(typedObj2, reader);
                            obj = typedObj2;
                        }
                        // SkipField consumes the whole value of the current field, including a
                        // length-prefixed sub-message, so the next ReadFieldHeader starts on a
                        // field boundary.
                        reader.SkipField();
                        break;
                }
            }
            // An empty message never enters the loop. This block makes sure a fresh default
            // instance is returned rather than null, so callers can dereference the result.
            if (obj == null)
            {
                global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>> typedObj3 = new global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubDto>>();
                global::ProtoBuf.ProtoReader.NoteObject(typedObj3, reader);
                obj = typedObj3;
            }
            return obj;
        }

        /// <summary>
        /// Serializes a Response carrying a single ClubDto. It writes field 1 for Error, 2 for
        /// IsSuccess, 3 for Trace and 101 for Data, in that order.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact declared type is accepted, and only that type's members are written
            // here. A derived instance is rejected through ThrowUnexpectedSubtype before any bytes
            // are written.
            if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>), obj.GetType());
            }
            global::ProtoBuf.SubItemToken token;
            global::TorneVik.Common.Error value = obj.Error;
            // A null Error writes nothing, so on reading, Error stays at whatever value the new or
            // passed-in instance already has.
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens the length-prefixed nested message and EndSubItem closes it.
                // The Write call between them must emit exactly the child's fields.
                token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = obj.IsSuccess;
            // IsSuccess is always written, even when false, while the reference-typed fields are
            // left out when null.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = obj.Trace;
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            // Data here is one ClubDto, written as a single sub-item under field 101. That is the
            // same number the list-carrying Response uses for each entry.
            global::TorneVik.Common.Modules.Clubs.ClubDto clubDto = obj.Data;
            if (clubDto != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(clubDto, writer);
                Write(clubDto, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Deserializes a Response carrying one ClubDto. It follows the same lazy creation, merge
        /// and skip rules as the list variant, except in how field 101 is handled.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // Reading stops at the end of the enclosing sub-item or stream; fields may arrive in
            // any order and each case handles its own.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> typedObj = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                            global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
                            obj = typedObj;
                        }
                        global::TorneVik.Common.Error value = obj.Error;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error val = Read(value, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        global::TorneVik.Common.Error value1 = val;
                        if (value1 != null)
                        {
                            obj.Error = value1;
                        }
                        break;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> typedObj1 = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                            global::ProtoBuf.ProtoReader.NoteObject(typedObj1, reader);
                            obj = typedObj1;
                        }
                        // Repeated occurrences of field 2 overwrite one another, so the last
                        // IsSuccess on the wire wins.
                        bool value2 = reader.ReadBoolean();
                        obj.IsSuccess = value2;
                        break;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> response = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                            global::ProtoBuf.ProtoReader.NoteObject(response, reader);
                            obj = response;
                        }
                        string str = reader.ReadString();
                        if (str != null)
                        {
                            obj.Trace = str;
                        }
                        break;
                    case 101:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> response1 = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                            global::ProtoBuf.ProtoReader.NoteObject(response1, reader);
                            obj = response1;
                        }
                        // Unlike the list case, the existing Data object is passed to Read. A
                        // second occurrence of field 101 therefore merges its fields into the same
                        // ClubDto instead of replacing it.
                        global::TorneVik.Common.Modules.Clubs.ClubDto data = obj.Data;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Modules.Clubs.ClubDto val1 = Read(data, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        global::TorneVik.Common.Modules.Clubs.ClubDto value3 = val1;
                        // A null result leaves Data as it was, mirroring the handling of Error in
                        // case 1.
                        if (value3 != null)
                        {
                            obj.Data = value3;
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> response2 = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                            global::ProtoBuf.ProtoReader.NoteObject(response2, reader);
                            obj = response2;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto> typedObj2 = new global::TorneVik.Common.Response<global::TorneVik.Common.Modules.Clubs.ClubDto>();
                global::ProtoBuf.ProtoReader.NoteObject(typedObj2, reader);
                obj = typedObj2;
            }
            return obj;
        }

        /// <summary>
        /// Serializes a ClubInventoryDto as a bare run of field-1 strings, one per image, with no
        /// wrapper around the list.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubInventoryDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::TorneVik.Common.Modules.Clubs.ClubInventoryDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubInventoryDto), obj.GetType());
            }
            global::System.Collections.Generic.List<string> images = obj.Images;
            // A null list and an empty list both emit no bytes, so the reader cannot tell them
            // apart and leaves Images as the new instance has it.
            if (images != null)
            {
                foreach (string image in images)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(image, writer);
                }
            }
        }

        /// <summary>
        /// Deserializes a ClubInventoryDto by appending every field-1 string to Images and skipping
        /// any other field.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubInventoryDto Read(global::TorneVik.Common.Modules.Clubs.ClubInventoryDto obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubInventoryDto clubInventoryDto = new global::TorneVik.Common.Modules.Clubs.ClubInventoryDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubInventoryDto, reader);
                            obj = clubInventoryDto;
                        }
                        global::System.Collections.Generic.List<string> images = obj.Images;
                        global::System.Collections.Generic.List<string> strs = images;
                        if (images == null)
                        {
                            images = new global::System.Collections.Generic.List<string>();
                        }
                        // Each adjacent field-1 header is consumed here, so a run of five images
                        // makes one pass through this case rather than five.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Strings are appended in wire order, so the order of Images survives
                            // a round trip.
                            images.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The list is assigned back only when it was created above; an existing
                        // list has already been filled in place.
                        global::System.Collections.Generic.List<string> strs1 = strs != images ? images : null;
                        if (strs1 != null)
                        {
                            obj.Images = strs1;
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubInventoryDto clubInventoryDto1 = new global::TorneVik.Common.Modules.Clubs.ClubInventoryDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubInventoryDto1, reader);
                            obj = clubInventoryDto1;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubInventoryDto clubInventoryDto2 = new global::TorneVik.Common.Modules.Clubs.ClubInventoryDto();
                global::ProtoBuf.ProtoReader.NoteObject(clubInventoryDto2, reader);
                obj = clubInventoryDto2;
            }
            return obj;
        }

        /// <summary>
        /// Serializes a ClubLevelDto. Level goes in field 1, Description in field 2 when non-null,
        /// ClubPoints in field 3 and each perk as a field-4 sub-item.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubLevelDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::TorneVik.Common.Modules.Clubs.ClubLevelDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubLevelDto), obj.GetType());
            }
            int level = obj.Level;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // Int32 uses a plain varint. Zero and small positive values take one byte, while a
            // negative Level is sign-extended and takes ten.
            global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
            string description = obj.Description;
            if (description != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(description, writer);
            }
            int clubPoints = obj.ClubPoints;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clubPoints, writer);
            global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto> perks = obj.Perks;
            if (perks != null)
            {
                // Each perk gets its own header and sub-item and nothing records the count. The
                // reader rebuilds the list from consecutive field-4 headers.
                foreach (global::TorneVik.Common.Modules.Clubs.ClubPerkDto perk in perks)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(perk, writer);
                    Write(perk, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Deserializes a ClubLevelDto. Scalars overwrite, Description is set only when non-null
        /// and perks are appended to Perks.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubLevelDto Read(global::TorneVik.Common.Modules.Clubs.ClubLevelDto obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto, reader);
                            obj = clubLevelDto;
                        }
                        // A repeated field 1 overwrites the earlier value, so the last Level read
                        // wins.
                        int int32 = reader.ReadInt32();
                        obj.Level = int32;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto1 = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto1, reader);
                            obj = clubLevelDto1;
                        }
                        string str = reader.ReadString();
                        if (str != null)
                        {
                            obj.Description = str;
                        }
                        break;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto2 = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto2, reader);
                            obj = clubLevelDto2;
                        }
                        // ClubPoints follows the same last-wins rule as Level.
                        int num1 = reader.ReadInt32();
                        obj.ClubPoints = num1;
                        break;
                    case 4:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto3 = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto3, reader);
                            obj = clubLevelDto3;
                        }
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto> perks = obj.Perks;
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto> clubPerkDtos = perks;
                        if (perks == null)
                        {
                            perks = new global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto>();
                        }
                        // Captures 4 so that consecutive perk entries are read in this one pass.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto> clubPerkDtos1 = perks;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Perks, like the ClubDto list entries, are always read into new
                            // instances.
                            global::TorneVik.Common.Modules.Clubs.ClubPerkDto clubPerkDto = Read((global::TorneVik.Common.Modules.Clubs.ClubPerkDto)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            clubPerkDtos1.Add(clubPerkDto);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // This uses the same reuse rule as the other lists: assign only when the
                        // list was created here.
                        global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubPerkDto> clubPerkDtos2 = clubPerkDtos != perks ? perks : null;
                        if (clubPerkDtos2 != null)
                        {
                            obj.Perks = clubPerkDtos2;
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto4 = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto4, reader);
                            obj = clubLevelDto4;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubLevelDto clubLevelDto5 = new global::TorneVik.Common.Modules.Clubs.ClubLevelDto();
                global::ProtoBuf.ProtoReader.NoteObject(clubLevelDto5, reader);
                obj = clubLevelDto5;
            }
            return obj;
        }

        /// <summary>
        /// Serializes a ClubMemberDto. It writes UserId in field 1, Role in field 2, Joined in
        /// field 3, ClubPoints in field 4 and each ExtraProperties entry in field 5.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubMemberDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::TorneVik.Common.Modules.Clubs.ClubMemberDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubMemberDto), obj.GetType());
            }
            int userId = obj.UserId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
            global::TorneVik.Common.Enums.ClubMembershipRoles role = obj.Role;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::TorneVik.Common.Enums.ClubMembershipRoles clubMembershipRole = role;
            // Role is mapped explicitly: None to 0, Member to 1, Officer to 2 and Leader to 3. Any
            // other value, such as the number 9 cast to the enum, goes to ThrowEnumException
            // instead of being written.
            if (clubMembershipRole == global::TorneVik.Common.Enums.ClubMembershipRoles.None)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            }
            else if (clubMembershipRole == global::TorneVik.Common.Enums.ClubMembershipRoles.Member)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else if (clubMembershipRole == global::TorneVik.Common.Enums.ClubMembershipRoles.Officer)
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            }
            else if (clubMembershipRole != global::TorneVik.Common.Enums.ClubMembershipRoles.Leader)
            {
                global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, clubMembershipRole);
            }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
            }
            global::System.DateTime joined = obj.Joined;
            // Joined uses the String wire type because BclHelpers.WriteDateTime writes a nested
            // length-prefixed message rather than a single scalar.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.BclHelpers.WriteDateTime(joined, writer);
            int clubPoints = obj.ClubPoints;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(clubPoints, writer);
            // Each dictionary entry is written as its own field-5 sub-item, holding the key and
            // the value, through the KeyValuePair Write overload. Entry order follows the
            // dictionary's enumeration.
            global::System.Collections.Generic.Dictionary<string, string> extraProperties = obj.ExtraProperties;
            if (extraProperties != null)
            {
                foreach (global::System.Collections.Generic.KeyValuePair<string, string> extraProperty in extraProperties)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem gets null because a KeyValuePair is a struct with no object
                    // identity to track.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(extraProperty, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Deserializes a ClubMemberDto. The role number is mapped back to the enum, Joined is read
        /// through BclHelpers and entries are added to ExtraProperties.
        /// </summary>
        private static global::TorneVik.Common.Modules.Clubs.ClubMemberDto Read(global::TorneVik.Common.Modules.Clubs.ClubMemberDto obj, global::ProtoBuf.ProtoReader reader)
        {
            // Declared outside the switch but assigned on every path of case 2 before it is
            // stored.
            global::TorneVik.Common.Enums.ClubMembershipRoles clubMembershipRole;
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto, reader);
                            obj = clubMemberDto;
                        }
                        int num1 = reader.ReadInt32();
                        obj.UserId = num1;
                        break;
                    case 2:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto1 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto1, reader);
                            obj = clubMemberDto1;
                        }
                        // Example: 2 reads as Officer and 3 as Leader, while 7 goes to
                        // ThrowEnumException with the enum type and the raw number.
                        int int32 = reader.ReadInt32();
                        if (int32 == 0)
                        {
                            clubMembershipRole = global::TorneVik.Common.Enums.ClubMembershipRoles.None;
                        }
                        else if (int32 == 1)
                        {
                            clubMembershipRole = global::TorneVik.Common.Enums.ClubMembershipRoles.Member;
                        }
                        else if (int32 == 2)
                        {
                            clubMembershipRole = global::TorneVik.Common.Enums.ClubMembershipRoles.Officer;
                        }
                        else if (int32 != 3)
                        {
                            reader.ThrowEnumException(typeof(global::TorneVik.Common.Enums.ClubMembershipRoles), int32);
                            // The default assignment keeps the variable definitely assigned for
                            // the compiler, which does not treat the preceding call as ending the
                            // path.
                            clubMembershipRole = default(global::TorneVik.Common.Enums.ClubMembershipRoles);
                        }
                        else
                        {
                            clubMembershipRole = global::TorneVik.Common.Enums.ClubMembershipRoles.Leader;
                        }
                        obj.Role = clubMembershipRole;
                        break;
                    case 3:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto2 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto2, reader);
                            obj = clubMemberDto2;
                        }
                        // ReadDateTime consumes the nested message that WriteDateTime produced in
                        // the writer above.
                        global::System.DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
                        obj.Joined = dateTime;
                        break;
                    case 4:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto3 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto3, reader);
                            obj = clubMemberDto3;
                        }
                        int num2 = reader.ReadInt32();
                        obj.ClubPoints = num2;
                        break;
                    case 5:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto4 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto4, reader);
                            obj = clubMemberDto4;
                        }
                        global::System.Collections.Generic.Dictionary<string, string> strs = obj.ExtraProperties;
                        global::System.Collections.Generic.Dictionary<string, string> extraProperties = strs;
                        if (strs == null)
                        {
                            strs = new global::System.Collections.Generic.Dictionary<string, string>();
                        }
                        // Captures 5 so that adjacent dictionary entries are all read in this one
                        // pass.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Entries are added through ICollection<KeyValuePair>.Add, which on a
                            // Dictionary throws on a duplicate key. A key repeated in the data
                            // therefore fails the read instead of overwriting the earlier value.
                            global::System.Collections.Generic.Dictionary<string, string> strs1 = strs;
                            // The pair is a struct passed by value, so only the pair that Read
                            // returns carries the decoded key and value.
                            global::System.Collections.Generic.KeyValuePair<string, string> keyValuePair = new global::System.Collections.Generic.KeyValuePair<string, string>();
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<string, string> keyValuePair1 = Read(keyValuePair, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)strs1).Add(keyValuePair1);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The dictionary is stored only when it was created here; an existing one
                        // has already been filled in place.
                        global::System.Collections.Generic.Dictionary<string, string> strs2 = extraProperties != strs ? strs : null;
                        if (strs2 != null)
                        {
                            obj.ExtraProperties = strs2;
                        }
                        break;
                    default:
                        if (obj == null)
                        {
                            global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto5 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                            global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto5, reader);
                            obj = clubMemberDto5;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null)
            {
                global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto6 = new global::TorneVik.Common.Modules.Clubs.ClubMemberDto();
                global::ProtoBuf.ProtoReader.NoteObject(clubMemberDto6, reader);
                obj = clubMemberDto6;
            }
            return obj;
        }

        /// <summary>
        /// Serializes a Response whose Data is a list of ClubMemberDto. Fields 1 to 3 are written
        /// as in the other Response writer, followed by one field-101 sub-item per member.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>> obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto>>), obj.GetType());
            }
            global::ProtoBuf.SubItemToken token;
            // A null Error is left out entirely rather than written as an empty sub-item.
            global::TorneVik.Common.Error value = obj.Error;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = obj.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // IsSuccess is always present on the wire, including when false.
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = obj.Trace;
            if (trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            // A null list and an empty list both emit no field-101 entries.
            global::System.Collections.Generic.List<global::TorneVik.Common.Modules.Clubs.ClubMemberDto> data = obj.Data;
            if (data != null)
            {
                foreach (global::TorneVik.Common.Modules.Clubs.ClubMemberDto clubMemberDto in data)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                    token = global::ProtoBuf.ProtoWriter.StartSubItem(clubMemberDto, writer);
                    // Each member goes through the ClubMemberDto writer, which checks every
                    // element for an unexpected subtype and can throw partway through the list.
                    Write(clubMemberDto, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006

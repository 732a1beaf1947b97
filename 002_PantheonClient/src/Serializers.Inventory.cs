/*
 * Converts inventory, commodity manifest and granted-reward objects to and from the protobuf wire
 * format through protobuf-net's low-level ProtoReader and ProtoWriter. Each Read overload loops
 * over field headers and merges values into the object it was given, creating one on the first
 * field if it was given null. Each Write overload emits that type's fields in field-number order.
 * Nested messages and map entries are framed by StartSubItem/EndSubItem pairs and handed to the
 * matching Read or Write overload. The Response wrappers hold the payload in field 101 and call
 * down into the payload overloads. A reader or writer must be positioned at the start of the
 * message body before any overload is called.
 */
namespace Pantheon.Client
{
    using TorneVik.Common;
    using ProtoBuf.Meta;
    using ProtoBuf;
    using System.Collections.Generic;
    
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Reads a commodity manifest body: field 1 is a repeated map entry added to
        /// AllCommodities, field 2 is Version, and any other field is skipped. The result is never
        /// null, because an empty body still gets a fresh instance at the end. A non-null obj is
        /// filled in place, so existing dictionary entries stay and new ones are added.
        /// </summary>
        private static global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> Read(global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which is the
            // only way this loop ends.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    // The instance is created on the first field, not up front, so that a
                    // caller-supplied obj is merged into rather than replaced.
                    if ((obj == null))
                    {
                        // NoteObject registers the new instance with the reader as soon as it
                        // exists, before any of its fields are read.
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>(), reader);
                    }
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.CommodityDto> commodities = obj.AllCommodities;
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.CommodityDto> value = commodities;
                    if ((commodities == null))
                    {
                        commodities = new global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.CommodityDto>();
                    }
                    // Captures the field number so the do/while below takes every consecutive
                    // entry with this number in one pass. Entries that come back later, after
                    // another field, re-enter through the outer loop and are added to the same
                    // dictionary.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        {
                            global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.CommodityDto> target = commodities;
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.CommodityDto> pair;
                            // A default pair, with a null key and null value, is the seed, so each
                            // entry is read fresh and not merged into an earlier one.
                            pair = default(global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.CommodityDto>);
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.CommodityDto> seed = pair;
                            // Each map entry is its own length-delimited sub-message, and the
                            // token confines the pair reader to that entry's bytes.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.CommodityDto> item = Read(seed, reader);
                            // EndSubItem must follow the pair read with the same token, or the
                            // outer loop would continue from the wrong position.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.CommodityDto>>)(target)).Add(item);
                        }
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // Yields null when the dictionary was already attached, so the property is set
                    // only for a newly created one. For example, if AllCommodities was null, a new
                    // dictionary is filled and assigned. If it already existed, the same reference
                    // comes back and no assignment happens.
                    value = ((object)(value) == (object)(commodities)) ? null : commodities;
                    if ((value != null))
                    {
                        obj.AllCommodities = value;
                    }

                    continue;
                }
                if (num == 2)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>(), reader);
                    }
                    // A null result leaves the existing Version untouched, and a later field 2
                    // overwrites an earlier one.
                    string version = reader.ReadString();
                    if ((version != null))
                    {
                        obj.Version = version;
                    }

                    continue;
                }
                // An unknown field still forces an instance, so the method returns an object even
                // when every field is skipped.
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>(), reader);
                }

                // SkipField discards the unknown field's payload whatever its wire type, so fields
                // this method does not know about do not break the read.
                reader.SkipField();
            }
            // Covers a body with no fields at all, for example a zero-length sub-item, so callers
            // never receive null.
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes the response envelope around a commodity manifest: Error in field 1, IsSuccess in
        /// field 2, Trace in field 3, and Data in field 101. obj must not be null, because GetType
        /// is called on it first.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>> obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact closed generic type is accepted. A derived type makes
            // ThrowUnexpectedSubtype throw before anything is written.
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>), obj.GetType());
            }
            global::TorneVik.Common.Error error = obj.Error;
            if ((error != null))
            {
                // WireType.String marks a length-delimited field; the nested Error body is framed
                // between the start and end tokens.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
            }
            bool isSuccess = obj.IsSuccess;
            // IsSuccess is written even when it is false, unlike the reference-typed fields around
            // it, which are left out when null.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = obj.Trace;
            if ((trace != null))
            {
                // Trace is left out entirely when null, so a reader cannot tell a null Trace from
                // one that was never set.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> data = obj.Data;
            if ((data != null))
            {
                // The payload uses field 101, so a reader of this envelope has to handle field 101
                // for Data, not field 4.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken dataToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                // Calls the CommodityManifestResponse overload, which writes the manifest's own
                // fields inside the sub-item started above.
                Write(data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(dataToken, writer);
            }
        }

        /// <summary>
        /// Reads the commodity-manifest envelope written by the matching Write: Error, IsSuccess,
        /// Trace and Data, skipping unknown fields. It always returns an instance, and it merges
        /// into obj when one is given.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>> Read(global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>> obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
                    }
                    // The current Error is passed as the seed, so a second field 1 in the same
                    // stream merges into the first error instead of replacing it.
                    global::TorneVik.Common.Error currentError = obj.Error;
                    global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.Error readError = Read(currentError, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(errorToken, reader);
                    global::TorneVik.Common.Error value = readError;
                    // Assigns only a non-null result, so a null from the Error reader leaves any
                    // existing Error in place.
                    if ((value != null))
                    {
                        obj.Error = value;
                    }

                    continue;
                }
                if (num == 2)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
                    }
                    bool isSuccess = reader.ReadBoolean();
                    // Assigned on every occurrence, so the last field 2 in the stream wins.
                    obj.IsSuccess = isSuccess;
                    continue;
                }
                if (num == 3)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
                    }
                    // A later field 3 replaces an earlier one, and a null read keeps the previous
                    // Trace.
                    string trace = reader.ReadString();
                    if ((trace != null))
                    {
                        obj.Trace = trace;
                    }

                    continue;
                }
                if (num == 101)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
                    }
                    // Passing the existing Data as seed sends it to the manifest Read above, which
                    // appends its map entries and overwrites Version instead of starting a new
                    // manifest.
                    global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> currentData = obj.Data;
                    global::ProtoBuf.SubItemToken dataToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> readData = Read(currentData, reader);
                    // The Data sub-item is closed before the result is assigned, so the reader is
                    // already back at the envelope's level.
                    global::ProtoBuf.ProtoReader.EndSubItem(dataToken, reader);
                    global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto> data = readData;
                    if ((data != null))
                    {
                        obj.Data = data;
                    }

                    continue;
                }
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
                }

                // Unknown envelope fields are discarded. Fields 4 to 100 fall here as well.
                reader.SkipField();
            }
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.CommodityManifestResponse<global::TorneVik.Common.CommodityDto>>(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes a granted reward: CommodityKey (1), CategoryKey (2), Quantity (3), ItemType (5)
        /// and each CommodityInstanceIds entry (101). No field 4 is written. obj must be non-null
        /// and exactly this type.
        /// </summary>
        private static void Write(global::TorneVik.Common.GrantedRewardDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.GrantedRewardDto)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.GrantedRewardDto), obj.GetType());
            }
            string commodityKey = obj.CommodityKey;
            if ((commodityKey != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(commodityKey, writer);
            }
            string categoryKey = obj.CategoryKey;
            if ((categoryKey != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(categoryKey, writer);
            }
            int quantity = obj.Quantity;
            // Quantity is always written, including 0. A negative value as an int32 varint takes
            // ten bytes on the wire.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
            global::TorneVik.Common.CommodityItemType itemType = obj.ItemType;
            // The field 5 header is written before the value is checked, so an unmapped ItemType
            // throws after the header is already in the output.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            // The wire value is fixed per member and does not come from the enum's numeric value:
            // TurnDispenser becomes 0 and RerollDispenser becomes 2. Any other member throws
            // through ThrowEnumException.
            if ((itemType == global::TorneVik.Common.CommodityItemType.TurnDispenser))
            {
                global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
            }
            else
            {
                if ((itemType == global::TorneVik.Common.CommodityItemType.RerollDispenser))
                {
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, itemType);
                }
            }
            // A null list writes nothing. An empty list also writes nothing, so the two cannot be
            // told apart after a round trip.
            global::System.Collections.Generic.List<string> instanceIds = obj.CommodityInstanceIds;
            if ((instanceIds != null))
            {
                global::System.Collections.Generic.List<string> list;
                list = ((global::System.Collections.Generic.List<string>)(instanceIds));
                global::System.Collections.Generic.List<string>.Enumerator enumerator;
                enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string instanceId = enumerator.Current;
                    // Each id gets its own field 101 header; the strings are written one after
                    // another as separate fields, not as one packed block.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(instanceId, writer);
                }
            }
        }

        /// <summary>
        /// Reads a granted reward body, mapping wire values back to ItemType and appending field
        /// 101 strings to CommodityInstanceIds. It returns a non-null instance and merges into obj
        /// when one is given.
        /// </summary>
        private static global::TorneVik.Common.GrantedRewardDto Read(global::TorneVik.Common.GrantedRewardDto obj, global::ProtoBuf.ProtoReader reader)
        {
            // Declared outside the loop and reassigned on each field 5, so the last occurrence
            // decides ItemType.
            global::TorneVik.Common.CommodityItemType itemType = default(global::TorneVik.Common.CommodityItemType);
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                    }
                    string commodityKey = reader.ReadString();
                    if ((commodityKey != null))
                    {
                        obj.CommodityKey = commodityKey;
                    }

                    continue;
                }
                if (num == 2)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                    }
                    string categoryKey = reader.ReadString();
                    if ((categoryKey != null))
                    {
                        obj.CategoryKey = categoryKey;
                    }

                    continue;
                }
                if (num == 3)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                    }
                    int quantity = reader.ReadInt32();
                    obj.Quantity = quantity;
                    continue;
                }
                if (num == 5)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                    }
                    // Reverses the Write mapping: 0 becomes TurnDispenser and 2 becomes
                    // RerollDispenser. A value such as 1 throws through ThrowEnumException.
                    int itemTypeValue = reader.ReadInt32();

                    if ((itemTypeValue == 0))
                    {
                        itemType = global::TorneVik.Common.CommodityItemType.TurnDispenser;
                    }
                    else if ((itemTypeValue == 2))
                    {
                        itemType = global::TorneVik.Common.CommodityItemType.RerollDispenser;
                    }
                    else
                    {
                        reader.ThrowEnumException(typeof(global::TorneVik.Common.CommodityItemType), itemTypeValue);
                    }

                    obj.ItemType = itemType;
                    continue;
                }
                if (num == 101)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                    }
                    global::System.Collections.Generic.List<string> instanceIds = obj.CommodityInstanceIds;
                    global::System.Collections.Generic.List<string> value = instanceIds;
                    if ((instanceIds == null))
                    {
                        instanceIds = new global::System.Collections.Generic.List<string>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    // Reads one string per consecutive field 101. For example, an existing list
                    // ["a"] followed by wire values "b" and "c" becomes ["a", "b", "c"].
                    do
                    {
                        instanceIds.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // The same reference means the list was already on the object and has been
                    // appended to in place, so it is not reassigned.
                    value = ((object)(value) == (object)(instanceIds)) ? null : instanceIds;
                    if ((value != null))
                    {
                        obj.CommodityInstanceIds = value;
                    }

                    continue;
                }
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
                }

                // Any other field number, including field 4, is skipped without changing the
                // object.
                reader.SkipField();
            }
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedRewardDto(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes a granted line-item adjustment: CommodityKey (1), Quantity (2) and each instance
        /// id as field 101. Quantity is field 2 here but field 3 in the granted reward, so the two
        /// layouts must not be swapped.
        /// </summary>
        private static void Write(global::TorneVik.Common.GrantedLineItemAdjustmentDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.GrantedLineItemAdjustmentDto)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.GrantedLineItemAdjustmentDto), obj.GetType());
            }
            string commodityKey = obj.CommodityKey;
            if ((commodityKey != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(commodityKey, writer);
            }
            int quantity = obj.Quantity;
            // Quantity is always emitted, so a zero quantity still costs a header and one byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
            global::System.Collections.Generic.List<string> instanceIds = obj.CommodityInstanceIds;
            if ((instanceIds != null))
            {
                global::System.Collections.Generic.List<string> list;
                list = ((global::System.Collections.Generic.List<string>)(instanceIds));
                global::System.Collections.Generic.List<string>.Enumerator enumerator;
                enumerator = list.GetEnumerator();
                // Each id goes out under its own field 101 header, in list order.
                while (enumerator.MoveNext())
                {
                    string instanceId = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(instanceId, writer);
                }
            }
        }

        /// <summary>
        /// Reads a granted line-item adjustment, appending field 101 strings to any existing
        /// CommodityInstanceIds list. The result is never null, and unknown fields are skipped.
        /// </summary>
        private static global::TorneVik.Common.GrantedLineItemAdjustmentDto Read(global::TorneVik.Common.GrantedLineItemAdjustmentDto obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedLineItemAdjustmentDto(), reader);
                    }
                    string commodityKey = reader.ReadString();
                    if ((commodityKey != null))
                    {
                        obj.CommodityKey = commodityKey;
                    }

                    continue;
                }
                if (num == 2)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedLineItemAdjustmentDto(), reader);
                    }
                    int quantity = reader.ReadInt32();
                    // The last field 2 in the stream determines Quantity.
                    obj.Quantity = quantity;
                    continue;
                }
                if (num == 101)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedLineItemAdjustmentDto(), reader);
                    }
                    global::System.Collections.Generic.List<string> instanceIds = obj.CommodityInstanceIds;
                    global::System.Collections.Generic.List<string> value = instanceIds;
                    if ((instanceIds == null))
                    {
                        instanceIds = new global::System.Collections.Generic.List<string>();
                    }
                    // Consecutive field 101 entries are read in one pass. Any that appear later
                    // after another field come back through the outer loop and are appended to the
                    // same list.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        instanceIds.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // Assigns the list only if it was created here, because an existing list was
                    // already filled in place.
                    value = ((object)(value) == (object)(instanceIds)) ? null : instanceIds;
                    if ((value != null))
                    {
                        obj.CommodityInstanceIds = value;
                    }

                    continue;
                }
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedLineItemAdjustmentDto(), reader);
                }

                reader.SkipField();
            }
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GrantedLineItemAdjustmentDto(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes an inventory adjustment: each LineItemAdjustmentDto as a field 1 sub-message,
        /// then each CommodityInstanceIds map entry as a field 2 sub-message. Null collections
        /// produce no output.
        /// </summary>
        private static void Write(global::TorneVik.Common.InventoryAdjustmentDto obj, global::ProtoBuf.ProtoWriter writer)
        {
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.InventoryAdjustmentDto)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.InventoryAdjustmentDto), obj.GetType());
            }
            global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> adjustments = obj.Adjustments;
            if ((adjustments != null))
            {
                global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> list;
                list = ((global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto>)(adjustments));
                global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto>.Enumerator enumerator;
                enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::TorneVik.Common.LineItemAdjustmentDto adjustment = enumerator.Current;
                    // One header and sub-item per element, so the list is written as repeated
                    // length-delimited messages in list order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(adjustment, writer);
                    // Calls the LineItemAdjustmentDto overload to write the element's body inside
                    // the frame opened above.
                    Write(adjustment, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Map entries are written in the dictionary's enumeration order, which the Dictionary
            // type does not specify.
            global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> instanceIds = obj.CommodityInstanceIds;
            if ((instanceIds != null))
            {
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> dictionary;
                dictionary = ((global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>>)(instanceIds));
                global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>>.Enumerator enumerator;
                enumerator = dictionary.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>> pair = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    // No object is passed when opening the map entry frame, unlike the
                    // message-typed items above, which pass their instance.
                    global::ProtoBuf.SubItemToken pairToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    // The KeyValuePair overload writes the key and its List<string> value as the
                    // fields of the entry message.
                    Write(pair, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(pairToken, writer);
                }
            }
        }

        /// <summary>
        /// Reads an inventory adjustment, appending field 1 messages to Adjustments and field 2
        /// entries to CommodityInstanceIds. It always returns an instance and merges into obj when
        /// one is given.
        /// </summary>
        private static global::TorneVik.Common.InventoryAdjustmentDto Read(global::TorneVik.Common.InventoryAdjustmentDto obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryAdjustmentDto(), reader);
                    }
                    global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> adjustments = obj.Adjustments;
                    global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> value = adjustments;
                    if ((adjustments == null))
                    {
                        adjustments = new global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        {
                            global::System.Collections.Generic.List<global::TorneVik.Common.LineItemAdjustmentDto> target = adjustments;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null seed makes each element a new object, so repeated field 1
                            // entries are never merged into one another.
                            global::TorneVik.Common.LineItemAdjustmentDto adjustment = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Each element is added after its sub-item is closed, which keeps the
                            // reader positioned at the next field header.
                            target.Add(adjustment);
                        }
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    value = ((object)(value) == (object)(adjustments)) ? null : adjustments;
                    if ((value != null))
                    {
                        obj.Adjustments = value;
                    }

                    continue;
                }
                if (num == 2)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryAdjustmentDto(), reader);
                    }
                    global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> instanceIds = obj.CommodityInstanceIds;
                    global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> value = instanceIds;
                    if ((instanceIds == null))
                    {
                        instanceIds = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        {
                            global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> target = instanceIds;
                            global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>> pair;
                            pair = default(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>>);
                            // A default pair seed, with a null key and null value, means each
                            // entry is read independently.
                            global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>> seed = pair;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Reads one map entry; its key and list come only from the bytes
                            // inside this sub-item.
                            global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>> item = Read(seed, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<string>>>)(target)).Add(item);
                        }
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    value = ((object)(value) == (object)(instanceIds)) ? null : instanceIds;
                    if ((value != null))
                    {
                        obj.CommodityInstanceIds = value;
                    }

                    continue;
                }
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryAdjustmentDto(), reader);
                }

                // Fields other than 1 and 2 are skipped, and the object is still created so the
                // result is never null.
                reader.SkipField();
            }
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryAdjustmentDto(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes the inventory body: each OwnedItems entry is a field 1 map-entry sub-message. A
        /// null dictionary writes no fields.
        /// </summary>
        private static void Write(global::TorneVik.Common.InventoryResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.InventoryResponse)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.InventoryResponse), obj.GetType());
            }
            global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto> ownedItems = obj.OwnedItems;
            if ((ownedItems != null))
            {
                global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto> dictionary;
                dictionary = ((global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto>)(ownedItems));
                global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto>.Enumerator enumerator;
                enumerator = dictionary.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Entries are written in the dictionary's unspecified enumeration order, so
                    // the byte output can differ for dictionaries with the same contents.
                    global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto> pair = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // The entry frame is opened with no object, as for the other map entries in
                    // this file.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(pair, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Reads the inventory body, adding each field 1 map entry to OwnedItems and skipping other
        /// fields. It returns a non-null instance and fills a supplied one in place.
        /// </summary>
        private static global::TorneVik.Common.InventoryResponse Read(global::TorneVik.Common.InventoryResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if ((obj == null))
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryResponse(), reader);
                    }
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto> ownedItems = obj.OwnedItems;
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto> value = ownedItems;
                    if ((ownedItems == null))
                    {
                        ownedItems = new global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto>();
                    }
                    // Consecutive field 1 entries are taken in one do/while pass; any that appear
                    // later rejoin through the outer loop.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        {
                            global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.UserInventoryLineItemDto> target = ownedItems;
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto> pair;
                            pair = default(global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto>);
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto> seed = pair;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A default seed pair means each owned item is built from its own
                            // entry bytes only.
                            global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto> item = Read(seed, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.UserInventoryLineItemDto>>)(target)).Add(item);
                        }
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // For example, if OwnedItems started as null, the new dictionary differs from
                    // the saved reference and is assigned. If it started populated, the references
                    // match and nothing is assigned.
                    value = ((object)(value) == (object)(ownedItems)) ? null : ownedItems;
                    if ((value != null))
                    {
                        obj.OwnedItems = value;
                    }

                    continue;
                }
                if ((obj == null))
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryResponse(), reader);
                }

                reader.SkipField();
            }
            // Covers an empty inventory body, so callers get an instance with OwnedItems left as
            // constructed.
            if ((obj == null))
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.InventoryResponse(), reader);
            }

            return obj;
        }

        /// <summary>
        /// Writes the inventory response envelope with the same layout as the manifest envelope:
        /// Error (1), IsSuccess (2, always written), Trace (3) and Data (101). It throws for a
        /// derived type.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryResponse> obj, global::ProtoBuf.ProtoWriter writer)
        {
            if ((((object)(obj.GetType())) != ((object)(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryResponse>)))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.InventoryResponse>), obj.GetType());
            }
            global::TorneVik.Common.Error error = obj.Error;
            if ((error != null))
            {
                // Error is written only when present, as a length-delimited nested message.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
            }
            bool isSuccess = obj.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // IsSuccess goes out as a varint 0 or 1 on every write.
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = obj.Trace;
            if ((trace != null))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            global::TorneVik.Common.InventoryResponse data = obj.Data;
            if ((data != null))
            {
                // The inventory body is nested under field 101 through the InventoryResponse Write
                // above, so a reader must take Data from that field.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken dataToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(dataToken, writer);
            }
        }
    }
}

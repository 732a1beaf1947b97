/*
 * Serializes and deserializes the idle-runner types, and the Response wrappers around two of them,
 * with protobuf-net's ProtoWriter and ProtoReader, using one Write and one Read overload per type
 * in the partial Serializers TypeModel. Each Write emits fields in ascending field-number order.
 * It skips null references but always writes value-type fields, and it nests a child object as a
 * length-prefixed sub-item by calling the child type's overload between StartSubItem and
 * EndSubItem. Each Read loops over field headers until the reader reports none left, switches on
 * the field number, creates its target lazily, and merges into any instance passed in. The field
 * numbers and wire types in each Write must match the cases in its Read, or data written by one is
 * skipped or misread by the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Writes a Response wrapping an IdleConfigResponse, with Error as field 1, IsSuccess as
        /// field 2, Trace as field 3 and the payload Data as field 101. Field numbers 4 to 100 are
        /// not used. A null Error, Trace or Data writes no bytes, so the reader sees that field as
        /// absent and leaves the property as it was.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse> instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::TorneVik.Common.Error error;
            global::System.Boolean isSuccess;
            global::System.String trace;
            global::Pantheon.Common.Modules.Idle.IdleConfigResponse data;
            // One token variable serves every nested sub-item, because each sub-item is closed
            // before the next one opens.
            global::ProtoBuf.SubItemToken token;
            // Only the exact closed generic type is accepted. A derived Response could carry
            // members this writer does not emit, so ThrowUnexpectedSubtype raises an error instead
            // of writing a partial object.
            if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>), instance.GetType());
            error = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>)instance).Error;
            if (error != null)
            {
                // Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 10. The
                // StartSubItem and EndSubItem calls around the nested Write frame the Error's
                // bytes with a length prefix, which tells the reader where the Error ends.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            isSuccess = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>)instance).IsSuccess;
            // IsSuccess is written even when false, so every encoding of this wrapper carries at
            // least this two-byte field: tag (2 << 3) | 0 = 16, then a value of 0 or 1.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            trace = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>)instance).Trace;
            if (trace != null)
            {
                // Trace is written only when it is non-null, so an empty string is still emitted,
                // as a tag followed by a zero length.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            // Data is read through the parameter's static type directly. The earlier fields go
            // through a cast to the same type, so the result is identical.
            data = instance.Data;
            if (data != null)
            {
                // Field 101 with wire type String makes the tag (101 << 3) | 2 = 810. That value
                // is above 127, so the varint header takes two bytes instead of one.
                ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }


        /// <summary>
        /// Reads a Response&lt;IdleConfigResponse&gt;. When the caller passes an instance, the
        /// fields are merged into it; otherwise a new wrapper is created when the first field
        /// arrives. Fields may come in any order and may repeat, and a later scalar overwrites an
        /// earlier one.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse> instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, and that
            // ends the loop. Each case must consume its field's whole value, or the next header
            // will not line up.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::TorneVik.Common.Error error;
                global::ProtoBuf.SubItemToken token;
                global::System.Boolean isSuccess;
                global::System.String trace;
                global::Pantheon.Common.Modules.Idle.IdleConfigResponse data;
                switch (fieldNumber)
                {
                    case 1:
                        // Every case creates the instance lazily and registers it with NoteObject
                        // before touching it. This way a wrapper exists whichever field number
                        // comes first.
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
                        // The existing Error is handed to its Read overload, so an Error already
                        // set on a reused instance is merged into rather than replaced. The result
                        // is assigned back only when it is non-null.
                        error = instance.Error; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error readError = Read(error, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); error = readError;
                        if (error != null)
                            instance.Error = error;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
                        isSuccess = reader.ReadBoolean();
                        // IsSuccess is assigned unconditionally, so when field 2 repeats, the last
                        // value read wins.
                        instance.IsSuccess = isSuccess;
                        break;
                    case 3:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
                        trace = reader.ReadString();
                        // A null string from the reader leaves the previous Trace in place instead
                        // of clearing it.
                        if (trace != null)
                            instance.Trace = trace;
                        break;
                    case 101:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
                        // Data follows the same merge pattern as Error. The current Data goes to
                        // the IdleConfigResponse reader, and StartSubItem and EndSubItem limit
                        // that read to the length prefix written by the matching Write.
                        data = instance.Data; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Pantheon.Common.Modules.Idle.IdleConfigResponse readData = Read(data, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); data = readData;
                        if (data != null)
                            instance.Data = data;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
                        // An unrecognised field number is skipped according to its wire type, so
                        // extra fields do not stop decoding. The instance is still created, so the
                        // result is never null.
                        reader.SkipField();
                        break;
                }
            }
            // An empty message has no headers, so the loop never runs. Creating the wrapper here
            // means zero input bytes return a Response holding whatever its parameterless
            // constructor sets, rather than null.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleConfigResponse>(), reader);
            return instance;
        }


        /// <summary>
        /// Writes an IdleRunnerConfigDto: four optional strings as fields 1 to 4,
        /// XpLevelRequirement as field 5 every time, each level as its own field 6 entry, and
        /// TokenVisuals as field 7.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::System.String key;
            global::System.String name;
            global::System.String visuals;
            global::System.String commodity;
            global::System.Int32 xpLevelRequirement;
            global::System.Collections.Generic.IEnumerable<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig> levels;
            global::System.String tokenVisuals;
            global::ProtoBuf.SubItemToken token;
            if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto), instance.GetType());
            key = instance.Key;
            // Null strings are omitted rather than written as empty. On reading, the matching
            // property keeps its existing or constructed value.
            if (key != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(key, writer);
            }
            name = instance.Name;
            if (name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            visuals = instance.Visuals;
            if (visuals != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(visuals, writer);
            }
            commodity = instance.Commodity;
            if (commodity != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(commodity, writer);
            }
            xpLevelRequirement = instance.XpLevelRequirement;
            // XpLevelRequirement is emitted even when it is zero. As a plain Int32 varint, any
            // negative value takes ten bytes on the wire, as in standard protobuf.
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(xpLevelRequirement, writer);
            levels = instance.Levels;
            // Levels is written unpacked: each element gets its own field 6 header and length
            // prefix, so two levels produce two consecutive field 6 sub-items. A null Levels and
            // an empty Levels both write nothing, so the reader cannot tell them apart.
            if (levels != null)
                foreach (global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig level in levels)
                {
                    ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    // Elements go onto the wire in enumeration order, and Read appends them in
                    // that same order.
                    token = ProtoBuf.ProtoWriter.StartSubItem(level, writer);
                    Write(level, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            tokenVisuals = instance.TokenVisuals;
            if (tokenVisuals != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(tokenVisuals, writer);
            }
        }


        /// <summary>
        /// Reads an IdleRunnerConfigDto, merging into a passed-in instance. The strings and
        /// XpLevelRequirement follow the single-field pattern. Field 6 is the only repeated field,
        /// and it is gathered in runs of consecutive headers.
        /// </summary>
        private static global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto Read(global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::System.String text;
                global::System.Int32 number;
                global::System.Collections.Generic.IEnumerable<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig> levels;
                global::System.Collections.Generic.IEnumerable<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig> original;
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        text = reader.ReadString();
                        // A null string never clears a value that is already set.
                        if (text != null)
                            instance.Key = text;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        text = reader.ReadString();
                        if (text != null)
                            instance.Name = text;
                        break;
                    case 3:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        text = reader.ReadString();
                        if (text != null)
                            instance.Visuals = text;
                        break;
                    case 4:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        text = reader.ReadString();
                        if (text != null)
                            instance.Commodity = text;
                        break;
                    case 5:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        number = reader.ReadInt32();
                        // XpLevelRequirement is set unconditionally, so a repeated field 5 leaves
                        // the last value read.
                        instance.XpLevelRequirement = number;
                        break;
                    case 6:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        // An existing Levels collection is kept and new entries are appended to
                        // it, so reading into a reused instance adds to its list rather than
                        // replacing it. Split runs such as fields 6, 7, 6 also end up in one list,
                        // because the second run finds the list the first run set.
                        levels = instance.Levels;
                        // The variable original remembers the collection found on the instance,
                        // whether null or not. After the loop, that tells the code whether a new
                        // List was created here.
                        original = levels; if (levels == null)
                            levels = new global::System.Collections.Generic.List<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig>();
                        // reader.FieldNumber is the header just consumed, which is 6. It is kept
                        // so TryReadFieldHeader can check whether the next header continues the
                        // same run.
                        number = reader.FieldNumber;
                        do
                        {
                            global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig level;
                            // Entries are added through ICollection, whatever concrete type Levels
                            // holds.
                            global::System.Collections.Generic.ICollection<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig> collection = (global::System.Collections.Generic.ICollection<global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig>)levels;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read with a null instance, so every entry becomes a
                            // fresh IdleRunnerLevelConfig, even when the list already holds
                            // elements.
                            global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig readLevel = Read((global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig)null, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); level = readLevel;
                            collection.Add(level);
                        }
                        while (reader.TryReadFieldHeader(number)); original = ((object)original == (object)levels) ? null : levels;
                        // The Levels setter is called only for a newly created list. An existing
                        // list was filled in place and does not need reassigning.
                        if (original != null)
                            instance.Levels = original;
                        break;
                    case 7:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        text = reader.ReadString();
                        if (text != null)
                            instance.TokenVisuals = text;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
                        // Unknown fields are skipped by wire type, and the instance is still
                        // created, so the method never returns null.
                        reader.SkipField();
                        break;
                }
            }
            // If the message has no fields at all, the object is created here, so an empty
            // sub-item still yields a default IdleRunnerConfigDto.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerConfigDto(), reader);
            return instance;
        }


        /// <summary>
        /// Writes an IdleRunnerLevelConfig as three fields that are always present: Number and
        /// TokensRequired as varints, and CoinsPerMinute as a four-byte float. There are no null
        /// checks because all three are value types, so even a default object produces all three
        /// headers.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::System.Int32 number;
            global::System.Int32 tokensRequired;
            global::System.Single coinsPerMinute;
            if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig), instance.GetType());
            number = instance.Number;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(number, writer);
            tokensRequired = instance.TokensRequired;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(tokensRequired, writer);
            coinsPerMinute = instance.CoinsPerMinute;
            // The Fixed32 wire type must match ReadSingle in the reader. The float always takes
            // four bytes plus its one-byte tag, (3 << 3) | 5 = 29, so a CoinsPerMinute of 0 still
            // costs five bytes.
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(coinsPerMinute, writer);
        }


        /// <summary>
        /// Reads an IdleRunnerLevelConfig. When it is called from the Levels loop, instance is
        /// null, so the object is created on the first field or, for an empty sub-item, after the
        /// loop.
        /// </summary>
        private static global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig Read(global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::System.Int32 intValue;
                global::System.Single floatValue;
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig(), reader);
                        intValue = reader.ReadInt32();
                        // Number and TokensRequired are assigned unconditionally, so a repeated
                        // field leaves the last value read.
                        instance.Number = intValue;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig(), reader);
                        intValue = reader.ReadInt32();
                        instance.TokensRequired = intValue;
                        break;
                    case 3:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig(), reader);
                        // ReadSingle expects the Fixed32 wire type used by the matching Write
                        // overload.
                        floatValue = reader.ReadSingle();
                        instance.CoinsPerMinute = floatValue;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // An empty sub-item makes the loop end at once, so the object is created here with its
            // constructed values.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleRunnerLevelConfig(), reader);
            return instance;
        }


        /// <summary>
        /// Writes the status and the inventory transaction as optional sub-messages, fields 1 and
        /// 2. A null part is left out, so an object with both parts null encodes to zero bytes.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::Pantheon.Common.Modules.Idle.IdleUserStatusResponse idleStatus;
            global::TorneVik.Common.InventoryTransactionResponse transaction;
            global::ProtoBuf.SubItemToken token;
            if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse), instance.GetType());
            idleStatus = instance.IdleStatus;
            if (idleStatus != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(idleStatus, writer);
                // Overload resolution on the static type picks the IdleUserStatusResponse writer,
                // and the token frames its output with a length prefix.
                Write(idleStatus, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            transaction = instance.Transaction;
            if (transaction != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = ProtoWriter.StartSubItem(transaction, writer);
                // Overload resolution on InventoryTransactionResponse selects the writer for that
                // type, framed in the same way as the status.
                Write(transaction, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }


        /// <summary>
        /// Reads the status and transaction pair, merging each sub-message into any IdleStatus or
        /// Transaction already set on the instance.
        /// </summary>
        private static global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse Read(global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::Pantheon.Common.Modules.Idle.IdleUserStatusResponse idleStatus;
                global::ProtoBuf.SubItemToken token;
                global::TorneVik.Common.InventoryTransactionResponse transaction;
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse(), reader);
                        // The current IdleStatus is passed in so its Read can merge into it. Only
                        // a non-null result is assigned back.
                        idleStatus = instance.IdleStatus; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Pantheon.Common.Modules.Idle.IdleUserStatusResponse readIdleStatus = Read(idleStatus, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); idleStatus = readIdleStatus; if (idleStatus != null)
                            instance.IdleStatus = idleStatus;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse(), reader);
                        // The transaction follows the same merge rule: the existing Transaction is
                        // read into, and a null result leaves the property unchanged.
                        transaction = instance.Transaction; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.InventoryTransactionResponse readTransaction = Read(transaction, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); transaction = readTransaction; if (transaction != null)
                            instance.Transaction = transaction;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse(), reader);
                        // Unknown fields are skipped, and the instance is still created so a
                        // non-null object is returned.
                        reader.SkipField();
                        break;
                }
            }
            // An empty sub-message yields a newly constructed IdleStatusAndTransactionResponse
            // instead of null.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse(), reader);
            return instance;
        }


        /// <summary>
        /// Uses the same layout as the IdleConfigResponse wrapper: Error 1, IsSuccess 2, Trace 3,
        /// Data 101. The two wrappers share one wire shape and differ only in what the field 101
        /// sub-message contains.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse> instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::TorneVik.Common.Error error;
            global::System.Boolean isSuccess;
            global::System.String trace;
            global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse data;
            global::ProtoBuf.SubItemToken token;
            // Rejects any subtype of this closed Response type before any bytes are written.
            if (instance.GetType() != typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>), instance.GetType());
            error = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>)instance).Error;
            if (error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            isSuccess = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>)instance).IsSuccess;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // IsSuccess is written even when it is false, so this field is present in every
            // encoding of this wrapper.
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            trace = ((global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>)instance).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            data = instance.Data;
            if (data != null)
            {
                ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                // Resolves to the IdleStatusAndTransactionResponse writer above, which writes its
                // own status and transaction sub-messages. The result is three levels of
                // length-prefixed nesting inside this wrapper.
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }


        /// <summary>
        /// Mirrors the IdleConfigResponse wrapper read. Field 101 is decoded by the
        /// IdleStatusAndTransactionResponse reader above, merging into any Data already present.
        /// </summary>
        private static global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse> Read(global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse> instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::TorneVik.Common.Error error;
                global::ProtoBuf.SubItemToken token;
                global::System.Boolean isSuccess;
                global::System.String trace;
                global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse data;
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
                        // The Error already on the instance is merged into, and only a non-null
                        // result is assigned back.
                        error = instance.Error; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.Error readError = Read(error, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); error = readError;
                        if (error != null)
                            instance.Error = error;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
                        isSuccess = reader.ReadBoolean();
                        // Assigned unconditionally, so the last field 2 read wins.
                        instance.IsSuccess = isSuccess;
                        break;
                    case 3:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
                        trace = reader.ReadString();
                        // A null string keeps the previous Trace.
                        if (trace != null)
                            instance.Trace = trace;
                        break;
                    case 101:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
                        // The existing Data is handed to its reader, so its IdleStatus and
                        // Transaction can be merged into as well.
                        data = instance.Data; token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse readData = Read(data, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader); data = readData;
                        if (data != null)
                            instance.Data = data;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
                        // Unrecognised fields are skipped so decoding can continue with the next
                        // header.
                        reader.SkipField();
                        break;
                }
            }
            // Zero input bytes produce a freshly constructed wrapper, matching the
            // IdleConfigResponse case.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::TorneVik.Common.Response<global::Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse>(), reader);
            return instance;
        }


        /// <summary>
        /// Writes an IdleUserRunner: RunnerKey as an optional string, TokensCollected, Level and
        /// Boost as varints every time, and BoostTime as a nested DateTime every time.
        /// </summary>
        private static void Write(global::Pantheon.Common.Modules.Idle.IdleUserRunner instance, global::ProtoBuf.ProtoWriter writer)
        {
            global::System.String runnerKey;
            global::System.Int32 tokensCollected;
            global::System.Int32 level;
            global::System.Int32 boost;
            global::System.DateTime boostTime;
            global::System.DateTime value;
            if (instance.GetType() != typeof(global::Pantheon.Common.Modules.Idle.IdleUserRunner))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pantheon.Common.Modules.Idle.IdleUserRunner), instance.GetType());
            runnerKey = instance.RunnerKey;
            if (runnerKey != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(runnerKey, writer);
            }
            tokensCollected = instance.TokensCollected;
            // The three Int32 fields are written even at zero. Each costs a one-byte tag plus its
            // varint, and a negative value takes ten bytes.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tokensCollected, writer);
            level = instance.Level;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(level, writer);
            boost = instance.Boost;
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(boost, writer);
            boostTime = instance.BoostTime;
            // BclHelpers.WriteDateTime encodes the value as its own sub-message, which is why the
            // header uses wire type String and not Variant. BoostTime is written even when it
            // holds the default DateTime.
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            value = boostTime; BclHelpers.WriteDateTime(value, writer);
        }


        /// <summary>
        /// Reads an IdleUserRunner. It merges into a passed-in instance or creates one lazily, and
        /// it returns a constructed object even for an empty message.
        /// </summary>
        private static global::Pantheon.Common.Modules.Idle.IdleUserRunner Read(global::Pantheon.Common.Modules.Idle.IdleUserRunner instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::System.String text;
                global::System.Int32 number;
                global::System.DateTime boostTime;
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        text = reader.ReadString();
                        // A null RunnerKey from the reader leaves the existing key untouched.
                        if (text != null)
                            instance.RunnerKey = text;
                        break;
                    case 2:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        number = reader.ReadInt32();
                        // The varint fields 2 to 4 are assigned unconditionally, so a repeated
                        // field leaves the last value read.
                        instance.TokensCollected = number;
                        break;
                    case 3:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        number = reader.ReadInt32();
                        instance.Level = number;
                        break;
                    case 4:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        number = reader.ReadInt32();
                        instance.Boost = number;
                        break;
                    case 5:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        // BclHelpers.ReadDateTime decodes the sub-message produced by
                        // WriteDateTime, so the two must stay paired on field 5 with wire type
                        // String.
                        boostTime = BclHelpers.ReadDateTime(reader);
                        instance.BoostTime = boostTime;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
                        // Unknown fields are skipped, and the instance is still created, so the
                        // result is non-null.
                        reader.SkipField();
                        break;
                }
            }
            // With no fields present, a new IdleUserRunner is returned with its constructed
            // values.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new global::Pantheon.Common.Modules.Idle.IdleUserRunner(), reader);
            return instance;
        }
    }
}

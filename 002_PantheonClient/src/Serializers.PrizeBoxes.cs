/*
 * Encodes and decodes protobuf wire format for prize-box DTOs and for the Response envelopes that
 * carry them or a progression payload, as static Write/Read overloads of a ProtoBuf TypeModel.
 * Each writer emits fields in a fixed numeric order, omitting null references but always writing
 * non-nullable values. Each reader loops over field headers until the current message ends,
 * dispatches on the field number and skips unknown ones. Nested messages pass through
 * StartSubItem/EndSubItem pairs, and the overloads call one another, so reading a
 * Response<List<PrizeBoxDto>> descends into PrizeBoxDto and then PrizeBoxContentDto. Readers take
 * an existing instance to merge into, or null to create one, and never return null.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common;
using TorneVik.Common.PrizeBoxes;

namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes a Response&lt;ProgressionResponse&gt; envelope, merging into obj when one is
        /// passed in and otherwise creating it on the first field. Field 1 is the nested Error, 2
        /// the success flag, 3 the trace string and 101 the nested ProgressionResponse payload.
        /// Even a message with no fields reaches the final check and returns a new empty envelope.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse> obj, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns the next key's field number and 0 once the current message
            // or sub-item is exhausted, so the loop stops at the end of this envelope rather than
            // at the end of the whole stream.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        // Each case creates the instance lazily and registers it with NoteObject
                        // before using it, so the reader's reference tracking sees the object as
                        // soon as it exists; the same pattern repeats in every reader below.
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
                        }
                        // The Error is length-prefixed: StartSubItem limits reading to its bytes,
                        // and EndSubItem must get the same token back to restore the outer limit,
                        // otherwise the next outer field would be read from the wrong position.
                        global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the current obj.Error lets a second occurrence of field 1 merge
                        // into the Error already read instead of replacing it.
                        global::TorneVik.Common.Error error2 = Read(obj.Error, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        global::TorneVik.Common.Error error = error2;
                        // Assignment happens only when the nested read produced an instance, so an
                        // existing Error is not overwritten with null.
                        if (error != null)
                        {
                            obj.Error = error;
                        }
                        continue;

                    case 0x2:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
                        }
                        // Scalars have no merge step, so IsSuccess ends up with the value of the
                        // last field 2 seen.
                        obj.IsSuccess = source.ReadBoolean();
                        continue;

                    case 0x3:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
                        }
                        {
                            string str = source.ReadString();
                            // Trace keeps its existing value unless a string comes back.
                            if (str != null)
                            {
                                obj.Trace = str;
                            }
                            continue;
                        }
                    // Field 101 carries the payload; on the wire its key is 101 << 3 | 2 = 810,
                    // which takes two varint bytes instead of the single byte used by fields 1 to
                    // 3.
                    case 0x65:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
                        }
                        {
                            global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Like the Error, the payload merges into any ProgressionResponse
                            // already present on obj.
                            global::TorneVik.Common.Progression.ProgressionResponse data = Read(obj.Data, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                            global::TorneVik.Common.Progression.ProgressionResponse response = data;
                            if (response != null)
                            {
                                obj.Data = response;
                            }
                            continue;
                        }
                }
                // Reached only for field numbers not handled above; the instance is still created
                // so a message holding only unknown fields yields a non-null result.
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
                }
                // SkipField discards the unknown value according to its wire type, keeping the
                // reader aligned on the next key.
                source.SkipField();
            }
            // An empty message never enters the loop, so this is where the empty-input case gets
            // its new instance.
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.Progression.ProgressionResponse>(), source);
            }
            return obj;
        }

        /// <summary>
        /// Encodes one PrizeBoxContentDto as fields 1 to 4. obj must be non-null, since GetType is
        /// called on it before anything is written; the caller writes the outer header and the
        /// sub-item wrapper.
        /// </summary>
        private static void Write(PrizeBoxContentDto obj, global::ProtoBuf.ProtoWriter dest)
        {
            // An instance of a derived type makes ThrowUnexpectedSubtype fail the write, because
            // this writer encodes only the fields declared on PrizeBoxContentDto itself.
            if (obj.GetType() != typeof(PrizeBoxContentDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PrizeBoxContentDto), obj.GetType());
            }
            // Null reference fields are omitted entirely, so on reading the target property keeps
            // whatever value the object already had.
            if (obj.CommodityKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.CommodityKey, dest);
            }
            // Quantity has no presence check: for Quantity = 0 the output still holds key 16 (2 <<
            // 3 | 0) followed by a single 0 byte.
            int quantity = obj.Quantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(quantity, dest);
            if (obj.Tag != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Tag, dest);
            }
            // Tags is written unpacked, one field-4 header per element: for ["a", "b"] the output
            // is header, "a", header, "b". An empty list emits nothing and so reads back the same
            // as a null list.
            if (obj.Tags != null)
            {
                List<string> tags = obj.Tags;
                foreach (string str in tags)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(str, dest);
                }
            }
        }

        /// <summary>
        /// Decodes a PrizeBoxContentDto, merging into obj if given. Strings and Quantity take the
        /// last value seen, while Tags appends, so reading into an object that already has tags
        /// extends that list instead of replacing it.
        /// </summary>
        private static TorneVik.Common.PrizeBoxes.PrizeBoxContentDto Read(TorneVik.Common.PrizeBoxes.PrizeBoxContentDto obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.PrizeBoxes.PrizeBoxContentDto(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.CommodityKey = str;
                            }
                            continue;
                        }
                    case 2:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxContentDto(), source);
                        }
                        obj.Quantity = source.ReadInt32();
                        continue;

                    case 0x3:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxContentDto(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.Tag = str;
                            }
                            continue;
                        }
                    case 0x4:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxContentDto(), source);
                        }
                        {
                            // list2 remembers the list the object had before this field, so the
                            // later ReferenceEquals can tell whether a fresh list was created
                            // here.
                            List<string> strs = obj.Tags;
                            List<string> list2 = strs;
                            if (strs == null)
                            {
                                strs = new List<string>();
                            }
                            // FieldNumber is saved because TryReadFieldHeader consumes the next
                            // key only when it has this same number; any other key is left for the
                            // outer loop.
                            int fieldNumber = source.FieldNumber;
                            // Consecutive field-4 entries are read in one batch. With "a" and "b"
                            // back to back and Tags null, a new list gets ["a", "b"]; if Tags
                            // already held ["x"], that same list becomes ["x", "a", "b"].
                            do
                            {
                                strs.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // The list is assigned back only when it is new; an existing list was
                            // changed in place and needs no assignment.
                            list2 = ReferenceEquals(list2, strs) ? null : strs;
                            if (list2 != null)
                            {
                                // After this assignment a later, non-adjacent run of field 4
                                // re-enters this case, finds the list and appends to it.
                                obj.Tags = list2;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxContentDto(), source);
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxContentDto(), source);
            }
            return obj;
        }

        /// <summary>
        /// Encodes one PrizeBoxDto as fields 1 to 5, nesting each content item as its own
        /// sub-message; obj must be non-null because GetType is called on it first.
        /// </summary>
        private static void Write(PrizeBoxDto obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(PrizeBoxDto))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PrizeBoxDto), obj.GetType());
            }
            if (obj.Id != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Id, dest);
            }
            if (obj.PrizeBoxTypeId != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.PrizeBoxTypeId, dest);
            }
            // Date is written even for default(DateTime). BclHelpers.WriteDateTime encodes it as a
            // nested message, which is why the header uses the length-delimited WireType.String
            // rather than a fixed-width type.
            DateTime date = obj.Date;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(date, dest);
            // Claimed is always written, so false still appears on the wire as field 4 with value
            // 0.
            bool claimed = obj.Claimed;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(claimed, dest);
            // Each content item gets its own StartSubItem/EndSubItem pair so it carries its own
            // length prefix, and the token must return to EndSubItem before the next item starts.
            if (obj.Contents != null)
            {
                List<TorneVik.Common.PrizeBoxes.PrizeBoxContentDto> contents = obj.Contents;
                foreach (TorneVik.Common.PrizeBoxes.PrizeBoxContentDto dto in contents)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(dto, dest);
                    // Resolves to the PrizeBoxContentDto overload above, which throws if an item
                    // is of a derived type.
                    Write(dto, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Decodes a PrizeBoxDto, merging into obj if given; Date and Claimed take the last value
        /// seen, and Contents items are read into fresh instances and appended.
        /// </summary>
        private static TorneVik.Common.PrizeBoxes.PrizeBoxDto Read(TorneVik.Common.PrizeBoxes.PrizeBoxDto obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.Id = str;
                            }
                            continue;
                        }
                    case 0x2:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.PrizeBoxTypeId = str;
                            }
                            continue;
                        }
                    case 0x3:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                        }
                        {
                            // ReadDateTime reads the nested message that WriteDateTime produced,
                            // matching the length-delimited wire type used by the writer.
                            DateTime time = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                            obj.Date = time;
                            continue;
                        }
                    case 0x4:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                        }
                        {
                            bool flag = source.ReadBoolean();
                            obj.Claimed = flag;
                            continue;
                        }
                    case 0x5:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                        }
                        {
                            // Same reuse-or-create handling as Tags: an existing Contents list is
                            // appended to in place, and a new list is assigned only when it was
                            // created here.
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxContentDto> contents = obj.Contents;
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxContentDto> list2 = contents;
                            if (contents == null)
                            {
                                contents = new List<TorneVik.Common.PrizeBoxes.PrizeBoxContentDto>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null forces a new PrizeBoxContentDto per element, so
                                // items never merge into each other; the cast picks the
                                // PrizeBoxContentDto overload among the several Read overloads.
                                contents.Add(Read((PrizeBoxContentDto)null, source));
                                // EndSubItem restores the outer limit so that the following
                                // TryReadFieldHeader looks at the key after this item.
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            list2 = ReferenceEquals(list2, contents) ? null : contents;
                            if (list2 != null)
                            {
                                obj.Contents = list2;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxDto(), source);
            }
            return obj;
        }


        /// <summary>
        /// Encodes a Response whose payload is a list of prize boxes. Fields 1 to 3 match the other
        /// envelopes, while field 101 is repeated once per box rather than holding a single nested
        /// message.
        /// </summary>
        private static void Write(TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>> obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>), obj.GetType());
            }
            // Error is written only when present, wrapped in its own length-prefixed sub-item.
            if (obj.Error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(obj.Error, dest);
                Write(obj.Error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }
            // IsSuccess is always written, so a failed response still carries field 2 with value
            // 0.
            bool isSuccess = obj.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            if (obj.Trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Trace, dest);
            }
            if (obj.Data != null)
            {
                List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> data = obj.Data;
                // An empty Data list writes no field 101 at all, so the bytes equal those for a
                // null list and a fresh reader object keeps Data null.
                foreach (TorneVik.Common.PrizeBoxes.PrizeBoxDto dto in data)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(0x65, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(dto, dest);
                    Write(dto, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                }
            }
        }

        /// <summary>
        /// Decodes a Response&lt;List&lt;PrizeBoxDto&gt;&gt;, merging into obj if given; fields 1
        /// to 3 behave as in the other envelopes and every field 101 adds one box to Data.
        /// </summary>
        private static global::TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>> Read(global::TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>> obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
                        }
                        {
                            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error error2 = Read(obj.Error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                            global::TorneVik.Common.Error error = error2;
                            if (error != null)
                            {
                                obj.Error = error;
                            }
                            continue;
                        }
                    case 0x2:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
                        }
                        {
                            bool flag = source.ReadBoolean();
                            obj.IsSuccess = flag;
                            continue;
                        }
                    case 0x3:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.Trace = str;
                            }
                            continue;
                        }
                    case 0x65:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
                        }
                        {
                            // Append to an existing Data in place, otherwise create a list and
                            // assign it once filled, as in the other repeated-field readers.
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> data = obj.Data;
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> list2 = data;
                            if (data == null)
                            {
                                data = new List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each box starts from null so a fresh PrizeBoxDto is built per
                                // element rather than merged into the previous one.
                                data.Add(Read((PrizeBoxDto)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            list2 = ReferenceEquals(list2, data) ? null : data;
                            if (list2 != null)
                            {
                                obj.Data = list2;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>>(), source);
            }
            return obj;
        }

        /// <summary>
        /// Encodes a Response carrying a single PrizeBoxDto. It uses field 101 like the list form
        /// but writes it at most once, so the two layouts differ on the wire only in how many times
        /// field 101 appears.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto> obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>), obj.GetType());
            }
            if (obj.Error != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(obj.Error, dest);
                Write(obj.Error, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            bool isSuccess = obj.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, dest);
            if (obj.Trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(obj.Trace, dest);
            }
            // A null Data omits field 101, and the reader then leaves Data as it was.
            if (obj.Data != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(0x65, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj.Data, dest);
                Write(obj.Data, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Decodes a Response&lt;PrizeBoxDto&gt;; unlike the list form, repeated field-101
        /// occurrences merge into one PrizeBoxDto because obj.Data is passed to the nested read.
        /// </summary>
        private static global::TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto> Read(global::TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto> obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
                        }
                        {
                            global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.Error error2 = Read(obj.Error, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                            global::TorneVik.Common.Error error = error2;
                            if (error != null)
                            {
                                obj.Error = error;
                            }
                            continue;
                        }
                    case 0x2:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
                        }
                        {
                            bool flag = source.ReadBoolean();
                            obj.IsSuccess = flag;
                            continue;
                        }
                    case 0x3:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
                        }
                        {
                            string str = source.ReadString();
                            if (str != null)
                            {
                                obj.Trace = str;
                            }
                            continue;
                        }
                    case 0x65:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
                        }
                        {
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // With obj.Data passed in, a second field 101 fills the same box: its
                            // Id, type, Date and Claimed overwrite, while its Contents items are
                            // appended.
                            global::TorneVik.Common.PrizeBoxes.PrizeBoxDto data = Read(obj.Data, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            global::TorneVik.Common.PrizeBoxes.PrizeBoxDto response = data;
                            if (response != null)
                            {
                                obj.Data = response;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.PrizeBoxes.PrizeBoxDto>(), source);
            }
            return obj;
        }


        /// <summary>
        /// Encodes a PrizeBoxesResponse whose only content is the repeated box list as field 1; a
        /// null or empty list yields an empty message.
        /// </summary>
        private static void Write(PrizeBoxesResponse obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(PrizeBoxesResponse))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PrizeBoxesResponse), obj.GetType());
            }
            if (obj.PrizeBoxes != null)
            {
                List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> prizeBoxes = obj.PrizeBoxes;
                foreach (TorneVik.Common.PrizeBoxes.PrizeBoxDto dto in prizeBoxes)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(dto, dest);
                    Write(dto, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Decodes a PrizeBoxesResponse. An empty message still returns a new instance whose
        /// PrizeBoxes is whatever the constructor left there.
        /// </summary>
        private static TorneVik.Common.PrizeBoxes.PrizeBoxesResponse Read(TorneVik.Common.PrizeBoxes.PrizeBoxesResponse obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 0x1:
                        if (obj == null)
                        {
                            global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxesResponse(), source);
                        }
                        {
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> prizeBoxes = obj.PrizeBoxes;
                            List<TorneVik.Common.PrizeBoxes.PrizeBoxDto> list2 = prizeBoxes;
                            if (prizeBoxes == null)
                            {
                                prizeBoxes = new List<TorneVik.Common.PrizeBoxes.PrizeBoxDto>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // One new PrizeBoxDto per element, each read inside its own
                                // length-limited sub-item.
                                prizeBoxes.Add(Read((PrizeBoxDto)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            list2 = ReferenceEquals(list2, prizeBoxes) ? null : prizeBoxes;
                            if (list2 != null)
                            {
                                obj.PrizeBoxes = list2;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxesResponse(), source);
                }
                // Unknown fields are skipped, so a message holding only other field numbers
                // returns an instance with PrizeBoxes unchanged.
                source.SkipField();
            }
            if (obj == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(obj = new PrizeBoxesResponse(), source);
            }
            return obj;
        }
    }
}

/*
 * Converts inbox responses, and the Response envelopes that carry them, to and from the protocol
 * buffer wire format through protobuf-net's ProtoReader and ProtoWriter. Each Read overload loops
 * over field headers until the reader reports none left. It switches on the field number, creates
 * the target object on first need, registers it with NoteObject, and skips unknown numbers. Each
 * Write overload emits fields in ascending number order and leaves out null reference-typed
 * values. The envelope keeps its error, success flag and trace in fields 1 to 3 on the non-generic
 * Response base, with the payload as a nested message in field 101. Both directions reach nested
 * messages by calling the matching overload between a StartSubItem/EndSubItem pair.
 */
namespace Pantheon.Client {
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Reads an InboxResponse, merging into value when it is non-null or building a new
        /// instance otherwise, and returns whichever instance was filled. Fields 1, 2 and 3 are
        /// repeated rewards, mail and deeplinks. Any other field number is skipped, so data from a
        /// newer layout still reads without failing.
        /// </summary>
        private static TorneVik.Common.Modules.Inbox.InboxResponse Read(TorneVik.Common.Modules.Inbox.InboxResponse value, ProtoBuf.ProtoReader reader) {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; the caller's EndSubItem then closes the bracket.
            while ((field = reader.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1: {
                        // The object is created lazily inside each case. NoteObject records the
                        // new instance with the reader before any nested item is read.
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponse)) { TorneVik.Common.Modules.Inbox.InboxResponse created = new TorneVik.Common.Modules.Inbox.InboxResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        // Starts from the list already on the object, so a second run of field 1
                        // later in the stream appends to the items read so far instead of
                        // replacing them.
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDto> list = value.Rewards;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDto> original = list;
                        // A new list is made only when the property was null; original still holds
                        // the old reference so the code can tell afterwards whether the setter is
                        // needed.
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDto>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDto>(); }
                        // Captures the current field number so the do/while keeps consuming only
                        // headers with that same number. For wire order 1,1,2 it reads two
                        // rewards, then TryReadFieldHeader returns false at 2 and leaves that
                        // header for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read from default rather than from an existing item,
                            // so every occurrence on the wire becomes its own new element instead
                            // of being merged into one.
                            TorneVik.Common.Modules.Inbox.RewardMessageDto item = Read(default(TorneVik.Common.Modules.Inbox.RewardMessageDto), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // original ends up null when items were appended to the property's own
                        // list, and otherwise holds the newly made list. For example, a null
                        // Rewards gets a new list assigned, while an existing Rewards is filled in
                        // place without calling the setter.
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Rewards = original; }
                        break;
                    }
                    case 2: {
                        // Same pattern for field 2: consecutive mail messages are appended to
                        // Mail, or to a new list assigned only if Mail was null.
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponse)) { TorneVik.Common.Modules.Inbox.InboxResponse created = new TorneVik.Common.Modules.Inbox.InboxResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto> list = value.Mail;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto> original = list;
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto>(); }
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Modules.Inbox.MailMessageDto item = Read(default(TorneVik.Common.Modules.Inbox.MailMessageDto), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Mail = original; }
                        break;
                    }
                    case 3: {
                        // Same pattern for field 3, collecting DeeplinkMessageDto items into
                        // Deeplinks.
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponse)) { TorneVik.Common.Modules.Inbox.InboxResponse created = new TorneVik.Common.Modules.Inbox.InboxResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto> list = value.Deeplinks;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto> original = list;
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto>(); }
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Modules.Inbox.DeeplinkMessageDto item = Read(default(TorneVik.Common.Modules.Inbox.DeeplinkMessageDto), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Deeplinks = original; }
                        break;
                    }
                    default: {
                        // Even an unknown field forces creation, so a message made only of
                        // unrecognised fields still yields a non-null instance.
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponse)) { TorneVik.Common.Modules.Inbox.InboxResponse created = new TorneVik.Common.Modules.Inbox.InboxResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Covers an empty message with no fields at all: the caller gets a fresh instance
            // instead of null.
            if (value == default(TorneVik.Common.Modules.Inbox.InboxResponse)) { TorneVik.Common.Modules.Inbox.InboxResponse created = new TorneVik.Common.Modules.Inbox.InboxResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
            return value;
        }

        /// <summary>
        /// Writes the envelope for an InboxResponse payload. The error, success flag and trace come
        /// first, and the payload comes last as field 101.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> value, ProtoBuf.ProtoWriter writer) {
            // Only the exact closed generic type is accepted. A subclass instance is rejected
            // through ThrowUnexpectedSubtype, because this method writes only this type's fields.
            if (((object)value).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>), ((object)value).GetType()); }
            ProtoBuf.SubItemToken token;
            // Error, IsSuccess and Trace are read through a cast to the non-generic Response base,
            // where those members live.
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            // The error is written as a length-delimited nested message. StartSubItem and
            // EndSubItem must wrap the nested Write so the writer can finish the length prefix and
            // nesting, and a null error writes nothing.
            if ((object)error != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(error, writer); Write(error, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            // The success flag is written unconditionally, so false still appears on the wire as
            // field 2 with value 0.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            // A null trace is omitted, while an empty string is still written as a zero-length
            // field 3.
            if (trace != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(trace, writer); }
            TorneVik.Common.Modules.Inbox.InboxResponse data = value.Data;
            // The payload goes to field 101 through the InboxResponse Write overload; when Data is
            // null the envelope carries no payload field.
            if ((object)data != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(data, writer); Write(data, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
        }

        /// <summary>
        /// Reads the envelope for an InboxResponse payload, merging into value when given. It
        /// returns a non-null envelope even for empty input.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> Read(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        // The existing Error is passed in so its Read overload can merge into it.
                        // The property is replaced only when that read returns an object.
                        TorneVik.Common.Error current = ((TorneVik.Common.Response)value).Error;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Error error = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if ((object)error != null) { ((TorneVik.Common.Response)value).Error = error; }
                        break;
                    }
                    case 2: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        // Each occurrence of field 2 overwrites the flag, so the last one on the
                        // wire wins.
                        bool isSuccess = reader.ReadBoolean();
                        ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                        break;
                    }
                    case 3: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        string trace = reader.ReadString();
                        // The trace is assigned only when ReadString returns a non-null string,
                        // otherwise the previous value stays.
                        if (trace != null) { ((TorneVik.Common.Response)value).Trace = trace; }
                        break;
                    }
                    case 101: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        // The current Data is handed to the InboxResponse reader, so repeated
                        // field-101 chunks merge into one payload. For example, two chunks each
                        // holding one reward give Data.Rewards two entries, because that reader
                        // appends to the existing list.
                        TorneVik.Common.Modules.Inbox.InboxResponse current = value.Data;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Modules.Inbox.InboxResponse data = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if ((object)data != null) { value.Data = data; }
                        break;
                    }
                    default: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        // Unknown envelope fields are skipped after the envelope exists, keeping
                        // the reader aligned with the next header.
                        reader.SkipField();
                        break;
                    }
                }
            }
            // With no fields read, a new empty envelope is still created and noted before
            // returning.
            if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponse>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
            return value;
        }

        /// <summary>
        /// Writes the second inbox payload layout. Rewards use RewardMessageDtoV2, while mail and
        /// deeplinks use the same element types as InboxResponse.
        /// </summary>
        private static void Write(TorneVik.Common.Modules.Inbox.InboxResponseV2 value, ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Modules.Inbox.InboxResponseV2), ((object)value).GetType()); }
            ProtoBuf.SubItemToken token;
            System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDtoV2> rewards = value.Rewards;
            // A null list writes nothing, and so does an empty one, so the two cannot be told
            // apart once the data is read back.
            if (rewards != null) {
                // Each reward is written as its own field-1 header plus nested message rather than
                // as one packed block, matching the do/while loop that reads them back. Three
                // rewards produce three field-1 entries.
                foreach (TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 reward in rewards) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer); Write(reward, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            }
            System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto> mail = value.Mail;
            if (mail != null) {
                // Mail messages go out one by one under field 2, each through the MailMessageDto
                // writer below.
                foreach (TorneVik.Common.Modules.Inbox.MailMessageDto message in mail) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(message, writer); Write(message, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            }
            System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto> deeplinks = value.Deeplinks;
            if (deeplinks != null) {
                // Deeplinks go out one by one under field 3, each wrapped in its own sub-item
                // bracket.
                foreach (TorneVik.Common.Modules.Inbox.DeeplinkMessageDto deeplink in deeplinks) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(deeplink, writer); Write(deeplink, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            }
        }

        /// <summary>
        /// Reads the second inbox layout the same way as the InboxResponse reader. Element reads
        /// for field 1 go to the RewardMessageDtoV2 overload instead.
        /// </summary>
        private static TorneVik.Common.Modules.Inbox.InboxResponseV2 Read(TorneVik.Common.Modules.Inbox.InboxResponseV2 value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1: {
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { TorneVik.Common.Modules.Inbox.InboxResponseV2 created = new TorneVik.Common.Modules.Inbox.InboxResponseV2(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDtoV2> list = value.Rewards;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDtoV2> original = list;
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDtoV2>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.RewardMessageDtoV2>(); }
                        // The field number is kept so the inner loop stops at the first header
                        // that is not another reward.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 item = Read(default(TorneVik.Common.Modules.Inbox.RewardMessageDtoV2), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The setter runs only when a new list had to be created because Rewards
                        // was null.
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Rewards = original; }
                        break;
                    }
                    case 2: {
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { TorneVik.Common.Modules.Inbox.InboxResponseV2 created = new TorneVik.Common.Modules.Inbox.InboxResponseV2(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto> list = value.Mail;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto> original = list;
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.MailMessageDto>(); }
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Modules.Inbox.MailMessageDto item = Read(default(TorneVik.Common.Modules.Inbox.MailMessageDto), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Mail follows the same append-or-assign rule as rewards, keyed on whether
                        // Mail was null before the read.
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Mail = original; }
                        break;
                    }
                    case 3: {
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { TorneVik.Common.Modules.Inbox.InboxResponseV2 created = new TorneVik.Common.Modules.Inbox.InboxResponseV2(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto> list = value.Deeplinks;
                        System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto> original = list;
                        if (list == default(System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto>)) { list = new System.Collections.Generic.List<TorneVik.Common.Modules.Inbox.DeeplinkMessageDto>(); }
                        int fieldNumber = reader.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Modules.Inbox.DeeplinkMessageDto item = Read(default(TorneVik.Common.Modules.Inbox.DeeplinkMessageDto), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // Deeplinks are assigned only when a new list was created; otherwise the
                        // existing list already holds the added items.
                        original = ((object)original == (object)list ? null : list);
                        if ((object)original != null) { value.Deeplinks = original; }
                        break;
                    }
                    default: {
                        // An unknown field still creates the object before SkipField, so the
                        // returned value is non-null.
                        if (value == default(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { TorneVik.Common.Modules.Inbox.InboxResponseV2 created = new TorneVik.Common.Modules.Inbox.InboxResponseV2(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Empty input yields a fresh InboxResponseV2 rather than null.
            if (value == default(TorneVik.Common.Modules.Inbox.InboxResponseV2)) { TorneVik.Common.Modules.Inbox.InboxResponseV2 created = new TorneVik.Common.Modules.Inbox.InboxResponseV2(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
            return value;
        }

        /// <summary>
        /// Writes the envelope for the second payload layout. It uses the same field numbers and
        /// order as the InboxResponse envelope, and only the nested payload at field 101 differs.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> value, ProtoBuf.ProtoWriter writer) {
            if (((object)value).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>), ((object)value).GetType()); }
            ProtoBuf.SubItemToken token;
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            if ((object)error != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(error, writer); Write(error, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            // IsSuccess is written unconditionally here as well, so readers always see field 2.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            if (trace != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(trace, writer); }
            TorneVik.Common.Modules.Inbox.InboxResponseV2 data = value.Data;
            // The payload at field 101 is written through the InboxResponseV2 overload above; a
            // null Data leaves it out.
            if ((object)data != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer); token = ProtoBuf.ProtoWriter.StartSubItem(data, writer); Write(data, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
        }

        /// <summary>
        /// Reads the envelope for the second payload layout. It merges into value when given and
        /// creates the envelope lazily in each case.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> Read(TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        TorneVik.Common.Error current = ((TorneVik.Common.Response)value).Error;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing error is merged into rather than replaced, and a null
                        // result leaves the property unchanged.
                        TorneVik.Common.Error error = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if ((object)error != null) { ((TorneVik.Common.Response)value).Error = error; }
                        break;
                    }
                    case 2: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        bool isSuccess = reader.ReadBoolean();
                        ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                        break;
                    }
                    case 3: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        string trace = reader.ReadString();
                        if (trace != null) { ((TorneVik.Common.Response)value).Trace = trace; }
                        break;
                    }
                    case 101: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        TorneVik.Common.Modules.Inbox.InboxResponseV2 current = value.Data;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Repeated field-101 chunks merge into the same InboxResponseV2 because
                        // the current Data is passed in, and their lists append.
                        TorneVik.Common.Modules.Inbox.InboxResponseV2 data = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if ((object)data != null) { value.Data = data; }
                        break;
                    }
                    default: {
                        if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null envelope when the input holds no fields.
            if ((object)value == null) { TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2> created = new TorneVik.Common.Response<TorneVik.Common.Modules.Inbox.InboxResponseV2>(); ProtoBuf.ProtoReader.NoteObject(created, reader); value = created; }
            return value;
        }

        /// <summary>
        /// Writes one mail message as ten numbered fields. Strings and the nested action are left
        /// out when null, while the two DateTime values and the read flag are written every time.
        /// </summary>
        private static void Write(TorneVik.Common.Modules.Inbox.MailMessageDto value, ProtoBuf.ProtoWriter writer) {
            // Only the exact MailMessageDto type is accepted; a derived instance triggers
            // ThrowUnexpectedSubtype.
            if (((object)value).GetType() != typeof(TorneVik.Common.Modules.Inbox.MailMessageDto)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Modules.Inbox.MailMessageDto), ((object)value).GetType()); }
            string id = value.Id;
            if (id != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(id, writer); }
            System.DateTime timestamp = value.Timestamp;
            // The timestamp is written as a length-delimited nested value through
            // BclHelpers.WriteDateTime, so it uses the String wire type even though it is not
            // text. A default DateTime is still written.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(timestamp, writer);
            string title = value.Title;
            if (title != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(title, writer); }
            string description = value.Description;
            if (description != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(description, writer); }
            string thumbnailUrl = value.ThumbnailUrl;
            if (thumbnailUrl != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(thumbnailUrl, writer); }
            bool isRead = value.IsRead;
            // IsRead is written every time, so an unread message still sends field 6 with value 0.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(isRead, writer);
            string bannerUrl = value.BannerUrl;
            if (bannerUrl != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(bannerUrl, writer); }
            string body = value.Body;
            if (body != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer); ProtoBuf.ProtoWriter.WriteString(body, writer); }
            TorneVik.Common.Modules.Inbox.CallToActionDto action = value.Action;
            // The call-to-action is nested as field 9 inside its own sub-item bracket through the
            // CallToActionDto overload. It is omitted when Action is null.
            if ((object)action != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(action, writer); Write(action, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer); }
            System.DateTime expirationDate = value.ExpirationDate;
            // ExpirationDate is written the same way as Timestamp, under field 10, with no check
            // for an unset value.
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer); ProtoBuf.BclHelpers.WriteDateTime(expirationDate, writer);
        }
    }
}

/*
 * Converts subscription records, lists of them, Response wrappers around those lists, and
 * reward-claim batch messages between objects and the protobuf wire format, as part of the
 * Serializers type model. Each Write overload checks the exact runtime type and then emits fields
 * in ascending number order. Child messages are nested through StartSubItem/EndSubItem, with the
 * matching Write overload called for the child. Each Read overload loops over field headers until
 * the reader reports the end of the current message, either merging into the instance passed in or
 * creating and registering a new one. The field numbers used by a Write must match the cases in
 * its Read, because those numbers are the only link between the two.
 */
#pragma warning disable 1591, 0612, 3021
using System;

namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes one subscription as fields 1 to 12. Value-type fields are always emitted, even at
        /// their defaults, so a zero UserId or a false Active still gets a header. Reference and
        /// nullable fields are emitted only when present, which is how Read tells an absent value
        /// from a set one.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.UserSubscriptionDto value, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance throws through
            // ThrowUnexpectedSubtype instead of being written with part of its data, since nothing
            // written here records which class Read should rebuild.
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.UserSubscriptionDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.UserSubscriptionDto), value.GetType());
            int userId = value.UserId;
            // Field 1 is a varint. WriteInt32 sign-extends negatives, so a negative UserId takes
            // ten bytes on the wire while small positive ids take one or two.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
            string subscriptionId = value.SubscriptionId;
            // A null SubscriptionId writes nothing. After a round trip, the property keeps
            // whatever the target instance already held, or its default on a new instance.
            if (subscriptionId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(subscriptionId, writer);
            }
            bool active = value.Active;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(active, writer);
            System.DateTime startTime = value.StartTime;
            // The DateTime is written length-delimited through BclHelpers, which wraps it in its
            // own small message. Read must decode it with BclHelpers.ReadDateTime, not with a
            // plain integer read.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(startTime, writer);
            System.Nullable<System.DateTime> lastRenewed = value.LastRenewed;
            // Field 5 is emitted only when LastRenewed has a value. A null LastRenewed produces no
            // bytes, and Read then leaves the target's LastRenewed untouched.
            if (lastRenewed.HasValue)
            {
                System.DateTime lastRenewedValue = lastRenewed.Value;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(lastRenewedValue, writer);
            }
            System.DateTime expiresOn = value.ExpiresOn;
            // ExpiresOn is a plain DateTime, so field 6 is always present, even when it holds the
            // default DateTime value.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(expiresOn, writer);
            bool autoRenewal = value.AutoRenewal;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(autoRenewal, writer);
            TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto receiptInfo = value.ReceiptInfo;
            // The receipt is nested as its own length-prefixed message. The token from
            // StartSubItem must be handed to EndSubItem once the child is written so the child's
            // length is completed before field 9 follows.
            if (receiptInfo != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(receiptInfo, writer);
                // Overload resolution picks the SubscriptionReceiptInfoDto writer here; this is
                // not a recursive call to this method.
                Write(receiptInfo, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isTrial = value.IsTrial;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isTrial, writer);
            bool usedTrial = value.UsedTrial;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(usedTrial, writer);
            int renewalLevel = value.RenewalLevel;
            // RenewalLevel is always written, so a level of 0 still appears on the wire as field
            // 11.
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(renewalLevel, writer);
            System.Nullable<bool> isIntroductoryPeriod = value.IsIntroductoryPeriod;
            // A three-state flag. Null omits field 12, while true and false are both written, so
            // Read can restore null as distinct from false.
            if (isIntroductoryPeriod.HasValue)
            {
                bool isIntroductoryPeriodValue = isIntroductoryPeriod.Value;
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isIntroductoryPeriodValue, writer);
            }
        }

        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0, which marks the end of the enclosing
        /// sub-item or stream. A non-null value is updated in place, so fields absent from the
        /// input keep their prior values. A null value is replaced by a new instance on the first
        /// field seen. The result is never null: an empty message still yields a default object.
        /// </summary>
        private static TorneVik.Common.Subscriptions.UserSubscriptionDto Read(TorneVik.Common.Subscriptions.UserSubscriptionDto value, ProtoBuf.ProtoReader reader)
        {
            int field;
            // Fields may arrive in any order and may repeat. A repeated scalar field simply
            // overwrites the property again, so the last occurrence wins.
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        // Creation is repeated in every case so the instance exists before any
                        // property is set, whichever field arrives first. NoteObject registers the
                        // new instance with the reader for its reference tracking.
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The value is read as a signed 32-bit varint, matching WriteInt32 in the
                        // writer, so negative ids round-trip.
                        int userId = reader.ReadInt32();
                        value.UserId = userId;
                        break;
                    case 2:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        string subscriptionId = reader.ReadString();
                        // Only a non-null string replaces the existing SubscriptionId.
                        if (subscriptionId != null)
                            value.SubscriptionId = subscriptionId;
                        break;
                    case 3:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        bool active = reader.ReadBoolean();
                        value.Active = active;
                        break;
                    case 4:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Must pair with BclHelpers.WriteDateTime, because field 4 holds a nested
                        // DateTime message rather than a bare number.
                        System.DateTime startTime = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        value.StartTime = startTime;
                        break;
                    case 5:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Presence of field 5 is what makes LastRenewed non-null: the decoded
                        // DateTime is wrapped so HasValue is true. If the field is missing, this
                        // case never runs and the property is not touched.
                        System.Nullable<System.DateTime> lastRenewed = new System.Nullable<System.DateTime>(ProtoBuf.BclHelpers.ReadDateTime(reader));
                        value.LastRenewed = lastRenewed;
                        break;
                    case 6:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // ExpiresOn uses the same nested DateTime encoding as StartTime.
                        System.DateTime expiresOn = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        value.ExpiresOn = expiresOn;
                        break;
                    case 7:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        bool autoRenewal = reader.ReadBoolean();
                        value.AutoRenewal = autoRenewal;
                        break;
                    case 8:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The existing receipt is passed in so the nested read merges into it
                        // rather than replacing it. Reading between StartSubItem and EndSubItem
                        // makes the child stop at its own length boundary instead of consuming the
                        // parent's remaining fields.
                        TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto existingReceipt = value.ReceiptInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto readReceipt = Read(existingReceipt, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto receiptInfo = readReceipt;
                        // A null result leaves the previous ReceiptInfo in place.
                        if (receiptInfo != null)
                            value.ReceiptInfo = receiptInfo;
                        break;
                    case 9:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Booleans are varints; any non-zero value written by Write for true reads
                        // back as true.
                        bool isTrial = reader.ReadBoolean();
                        value.IsTrial = isTrial;
                        break;
                    case 10:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        bool usedTrial = reader.ReadBoolean();
                        value.UsedTrial = usedTrial;
                        break;
                    case 11:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // RenewalLevel is overwritten by each field-11 occurrence, so the last one
                        // wins.
                        int renewalLevel = reader.ReadInt32();
                        value.RenewalLevel = renewalLevel;
                        break;
                    case 12:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Field 12 being present means the flag was set when written, so it is
                        // wrapped into a nullable with a value. When the field is absent,
                        // IsIntroductoryPeriod is left as the target had it.
                        System.Nullable<bool> isIntroductoryPeriod = new System.Nullable<bool>(reader.ReadBoolean());
                        value.IsIntroductoryPeriod = isIntroductoryPeriod;
                        break;
                    // Unknown field numbers are skipped, so input written with extra fields can
                    // still be read. The instance is still created, so an input holding only
                    // unknown fields returns an object.
                    default:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // SkipField uses the wire type from the header just read to step over the
                        // whole field, including a length-delimited body.
                        reader.SkipField();
                        break;
                }
            // Reached with value still null only when the message contained no fields at all. This
            // guarantees a non-null return.
            if (value == null)
            {
                TorneVik.Common.Subscriptions.UserSubscriptionDto created = new TorneVik.Common.Subscriptions.UserSubscriptionDto();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the shared Response fields 1 to 3 through the TorneVik.Common.Response base type,
        /// then each list element as field 101. The base fields use the same numbers in every
        /// Response variant here, so Error, IsSuccess and Trace are encoded identically whatever
        /// the Data type.
        /// </summary>
        private static void Write(TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>), value.GetType());
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            // A null Error is omitted entirely. Read then leaves the target's Error as it was.
            if (error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // IsSuccess is always written, so a failed response carries an explicit false.
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            // A null list and an empty list both write nothing. Read cannot tell them apart: in
            // both cases Data stays as it was on the target, which is null on a new instance.
            System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> data = value.Data;
            if (data != null)
            {
                System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> items = data;
                // The field is repeated, not packed: every element gets its own field-101 header
                // and length-prefixed body. Two subscriptions produce two consecutive 101 entries,
                // which Read collects in one do/while pass.
                foreach (TorneVik.Common.Subscriptions.UserSubscriptionDto item in items)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // Each element goes through the UserSubscriptionDto writer, which throws if an
                    // element is a derived type.
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Reads the Response base fields and the field-101 list, merging into value when it is
        /// supplied. As with the other readers, the result is never null.
        /// </summary>
        private static TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> Read(TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (value == null)
                        {
                            TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The existing Error is passed down so the nested read merges into it. The
                        // sub-item bounds keep that read from running past the error's own bytes.
                        TorneVik.Common.Error existingError = ((TorneVik.Common.Response)value).Error;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Error readError = Read(existingError, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Error error = readError;
                        if (error != null)
                        {
                            ((TorneVik.Common.Response)value).Error = error;
                        }
                        break;
                    case 2:
                        if (value == null)
                        {
                            TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // IsSuccess is overwritten by each occurrence, so the last one wins.
                        bool isSuccess = reader.ReadBoolean();
                        ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                        break;
                    case 3:
                        if (value == null)
                        {
                            TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Only a non-null string replaces Trace.
                        string trace = reader.ReadString();
                        if (trace != null)
                        {
                            ((TorneVik.Common.Response)value).Trace = trace;
                        }
                        break;
                    case 101:
                        if (value == null)
                        {
                            TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Appends to the existing Data list when there is one, and otherwise
                        // builds a new list. originalData holds the reference seen on entry, so
                        // the code later knows whether a new list has to be assigned.
                        System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> data = value.Data;
                        System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> originalData = data;
                        if (data == null)
                            data = new System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>();
                        // Captures 101 so the loop below keeps consuming only while the next
                        // header carries that same number.
                        int fieldNumber = reader.FieldNumber;
                        // Consumes a run of consecutive field-101 entries. TryReadFieldHeader
                        // advances only when the next header has the same number; otherwise it
                        // leaves that header for the outer while loop.
                        do
                        {
                            System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> list = data;
                            // This reuses the token variable declared in case 1. Locals declared
                            // in one switch section are in scope across the whole switch block, so
                            // this assignment is legal even when case 1 never ran.
                            token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read with a null target, so every entry becomes a
                            // new UserSubscriptionDto. Existing list items are never merged into;
                            // new ones are only appended after them.
                            TorneVik.Common.Subscriptions.UserSubscriptionDto item = Read((TorneVik.Common.Subscriptions.UserSubscriptionDto)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Example: Data was null and three 101 entries arrive. data is then a new
                        // list of 3, the references differ, and Data is set to it. If Data already
                        // held 2 items, both names point to one list, which now holds 5 in place,
                        // so originalData becomes null and no reassignment happens. A later,
                        // non-adjacent run of 101 entries finds Data non-null and appends to it.
                        originalData = ReferenceEquals(originalData, data) ? null : data;
                        if (originalData != null)
                            value.Data = originalData;
                        break;
                    default:
                        // Unknown fields are skipped after making sure the response exists,
                        // matching the other readers.
                        if (value == null)
                        {
                            TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            // Covers a message with no fields, so callers always get a Response back.
            if (value == null)
            {
                TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>> created = new TorneVik.Common.Response<System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>>();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes the Subscriptions list as repeated field 1, followed by HasUserEverSubscribed as
        /// field 2.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.UserSubscriptionsDto value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.UserSubscriptionsDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.UserSubscriptionsDto), value.GetType());
            System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> subscriptions = value.Subscriptions;
            // A null or empty Subscriptions list emits nothing. After a read, Subscriptions stays
            // as the target had it, which is null on a new instance.
            if (subscriptions != null)
            {
                System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> items = subscriptions;
                foreach (TorneVik.Common.Subscriptions.UserSubscriptionDto item in items)
                {
                    // One field-1 header per element, each wrapping a nested subscription message.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // This flag is always written, so false is explicit on the wire and overwrites any
            // prior value on read.
            bool hasUserEverSubscribed = value.HasUserEverSubscribed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(hasUserEverSubscribed, writer);
        }

        /// <summary>
        /// Reads subscriptions and the flag, merging into value when it is supplied, and never
        /// returns null.
        /// </summary>
        private static TorneVik.Common.Subscriptions.UserSubscriptionsDto Read(TorneVik.Common.Subscriptions.UserSubscriptionsDto value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionsDto created = new TorneVik.Common.Subscriptions.UserSubscriptionsDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Same merge rule as the response list: append to an existing
                        // Subscriptions list, or fill a new one and assign it once the run ends.
                        System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> subscriptions = value.Subscriptions;
                        System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> originalSubscriptions = subscriptions;
                        if (subscriptions == null)
                            subscriptions = new System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto>();
                        // Captures 1 so only a consecutive run of field-1 entries is consumed by
                        // the loop below.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<TorneVik.Common.Subscriptions.UserSubscriptionDto> list = subscriptions;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is read into a new UserSubscriptionDto, bounded by its
                            // own sub-item so it cannot read into the next entry.
                            TorneVik.Common.Subscriptions.UserSubscriptionDto item = Read((TorneVik.Common.Subscriptions.UserSubscriptionDto)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Assigns only when a new list was created. A list that already existed
                        // was filled in place, and reassigning it would change nothing.
                        originalSubscriptions = ReferenceEquals(originalSubscriptions, subscriptions) ? null : subscriptions;
                        if (originalSubscriptions != null)
                            value.Subscriptions = originalSubscriptions;
                        break;
                    case 2:
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionsDto created = new TorneVik.Common.Subscriptions.UserSubscriptionsDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // HasUserEverSubscribed takes the last field-2 value read.
                        bool hasUserEverSubscribed = reader.ReadBoolean();
                        value.HasUserEverSubscribed = hasUserEverSubscribed;
                        break;
                    default:
                        // Skips unknown fields while still producing an instance.
                        if (value == null)
                        {
                            TorneVik.Common.Subscriptions.UserSubscriptionsDto created = new TorneVik.Common.Subscriptions.UserSubscriptionsDto();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            // Ensures an empty message returns a default UserSubscriptionsDto rather than null.
            if (value == null)
            {
                TorneVik.Common.Subscriptions.UserSubscriptionsDto created = new TorneVik.Common.Subscriptions.UserSubscriptionsDto();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Uses the same base fields 1 to 3 as the list response. Data here is a single nested
        /// UserSubscriptionsDto under field 101 rather than a repeated field.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>), value.GetType());
            TorneVik.Common.Error error = ((TorneVik.Common.Response)value).Error;
            if (error != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = ((TorneVik.Common.Response)value).IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((TorneVik.Common.Response)value).Trace;
            if (trace != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            TorneVik.Common.Subscriptions.UserSubscriptionsDto data = value.Data;
            // A null Data writes nothing. A non-null Data is always nested, even when its list is
            // empty, because its field 2 is still written.
            if (data != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                // Overload resolution picks the UserSubscriptionsDto writer for the nested body.
                Write(data, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads the base fields and a nested UserSubscriptionsDto, merging into value when it is
        /// supplied. It never returns null.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> Read(TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (value == null)
                        {
                            TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The existing Error is passed in so the nested read updates it rather
                        // than replacing it.
                        TorneVik.Common.Error existingError = ((TorneVik.Common.Response)value).Error;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Error readError = Read(existingError, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Error error = readError;
                        if (error != null)
                        {
                            ((TorneVik.Common.Response)value).Error = error;
                        }
                        break;
                    case 2:
                        if (value == null)
                        {
                            TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The last IsSuccess read wins.
                        bool isSuccess = reader.ReadBoolean();
                        ((TorneVik.Common.Response)value).IsSuccess = isSuccess;
                        break;
                    case 3:
                        if (value == null)
                        {
                            TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Trace is replaced only by a non-null string.
                        string trace = reader.ReadString();
                        if (trace != null)
                        {
                            ((TorneVik.Common.Response)value).Trace = trace;
                        }
                        break;
                    case 101:
                        if (value == null)
                        {
                            TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The current Data is handed to the nested reader, so several field-101
                        // occurrences merge into one object. Their subscription lists append
                        // across occurrences.
                        TorneVik.Common.Subscriptions.UserSubscriptionsDto existingData = value.Data;
                        // This reuses the switch-scoped token variable declared in case 1, which
                        // the language allows even when that case did not run.
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.Subscriptions.UserSubscriptionsDto readData = Read(existingData, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Subscriptions.UserSubscriptionsDto data = readData;
                        // A null result leaves the previous Data in place.
                        if (data != null)
                            value.Data = data;
                        break;
                    default:
                        // Unknown fields are skipped after ensuring the response exists.
                        if (value == null)
                        {
                            TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            // Guarantees a non-null Response for an empty message.
            if (value == null)
            {
                TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto> created = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.UserSubscriptionsDto>();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes each reward id as its own field-1 string entry. List order becomes wire order,
        /// and Read appends in that same order.
        /// </summary>
        private static void Write(TorneVik.Common.RewardInbox.BatchClaimRewardsRequest value, ProtoBuf.ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsRequest))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsRequest), value.GetType());
            System.Collections.Generic.List<string> rewardIds = value.RewardIds;
            // A null or empty RewardIds list emits nothing, so both read back as an untouched
            // RewardIds.
            if (rewardIds != null)
            {
                System.Collections.Generic.List<string> items = rewardIds;
                foreach (string rewardId in items)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(rewardId, writer);
                }
            }
        }

        /// <summary>
        /// Collects ids from field 1 into RewardIds, appending to an existing list or assigning a
        /// new one. It returns a request even for empty input.
        /// </summary>
        private static TorneVik.Common.RewardInbox.BatchClaimRewardsRequest Read(TorneVik.Common.RewardInbox.BatchClaimRewardsRequest value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (value == null)
                        {
                            TorneVik.Common.RewardInbox.BatchClaimRewardsRequest created = new TorneVik.Common.RewardInbox.BatchClaimRewardsRequest();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // rewardIds is kept as the starting reference so the later comparison can
                        // tell whether a new list was built.
                        System.Collections.Generic.List<string> rewardIds = value.RewardIds;
                        System.Collections.Generic.List<string> originalRewardIds = rewardIds;
                        if (rewardIds == null)
                            rewardIds = new System.Collections.Generic.List<string>();
                        // Captures 1 so the loop reads only a consecutive run of field-1 strings.
                        int fieldNumber = reader.FieldNumber;
                        // Each iteration reads one string, then TryReadFieldHeader advances only
                        // if the next header is field 1 again. For example, three adjacent id
                        // entries are consumed in three iterations.
                        do
                            rewardIds.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // A list that existed on entry was filled in place and is not reassigned.
                        // A newly built list is assigned to RewardIds.
                        originalRewardIds = ReferenceEquals(originalRewardIds, rewardIds) ? null : rewardIds;
                        if (originalRewardIds != null)
                            value.RewardIds = originalRewardIds;
                        break;
                    default:
                        // Unknown fields are skipped while still producing a request instance.
                        if (value == null)
                        {
                            TorneVik.Common.RewardInbox.BatchClaimRewardsRequest created = new TorneVik.Common.RewardInbox.BatchClaimRewardsRequest();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            // Covers an empty message, so the caller never receives null.
            if (value == null)
            {
                TorneVik.Common.RewardInbox.BatchClaimRewardsRequest created = new TorneVik.Common.RewardInbox.BatchClaimRewardsRequest();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Writes RewardIds as repeated field-1 strings and RewardsReceived as repeated field-2
        /// nested messages. Either list may be null or empty, in which case its field is simply
        /// absent.
        /// </summary>
        private static void Write(TorneVik.Common.RewardInbox.BatchClaimRewardsResponse value, ProtoBuf.ProtoWriter writer)
        {
            // As elsewhere, a subclass of BatchClaimRewardsResponse is rejected rather than partly
            // written.
            if (value.GetType() != typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsResponse))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.RewardInbox.BatchClaimRewardsResponse), value.GetType());
            System.Collections.Generic.List<string> rewardIds = value.RewardIds;
            if (rewardIds != null)
            {
                System.Collections.Generic.List<string> idItems = rewardIds;
                foreach (string rewardId in idItems)
                {
                    // Each id gets its own header, with no packing, because strings are
                    // length-delimited.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(rewardId, writer);
                }
            }
            System.Collections.Generic.List<TorneVik.Common.GrantedRewardDto> rewardsReceived = value.RewardsReceived;
            // Rewards are written after all ids, so on the wire every field-1 entry precedes every
            // field-2 entry.
            if (rewardsReceived != null)
            {
                System.Collections.Generic.List<TorneVik.Common.GrantedRewardDto> rewardItems = rewardsReceived;
                foreach (TorneVik.Common.GrantedRewardDto reward in rewardItems)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // Each GrantedRewardDto is length-prefixed through its own sub-item, and the
                    // token must be closed by EndSubItem before the next reward starts.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                    // Overload resolution selects the GrantedRewardDto writer for the nested body.
                    Write(reward, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
}
#pragma warning restore 1591, 0612, 3021

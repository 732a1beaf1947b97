/*
 * Converts subscription purchase messages to and from protobuf using protobuf-net's ProtoReader
 * and ProtoWriter. Covered are the purchase request, per-subscription details, the purchase
 * response with its keyed details map, two Response wrappers and the base purchase create request.
 * Each Read loops over field headers and creates the target lazily when the first field arrives.
 * It fills properties by field number and returns an empty instance when the input holds no
 * fields. Each Write emits fields in ascending number order, leaves out null references, and
 * frames nested messages with StartSubItem/EndSubItem. Nested values go through other Read and
 * Write overloads of this partial class.
 */
namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes a Response wrapping a StoreResponseDto from the reader's current message or
        /// sub-item. It fills the passed instance, or a new one if null, so the same method both
        /// creates and merges.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.StoreResponseDto> Read(TorneVik.Common.Response<TorneVik.Common.StoreResponseDto> obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop
            // stops at that boundary instead of running into the enclosing message's fields.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        // The instance is created only when the first field arrives and is
                        // registered with the reader through NoteObject before it is filled. Every
                        // case repeats this check because any field may come first.
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
                        // Field 1 is a length-delimited nested message, so its bytes are bracketed
                        // by a sub-item token. EndSubItem must be called with the same token, or
                        // the reader's position and limit are left inconsistent.
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current Error is passed in so the nested Read can merge into it
                        // rather than always building a fresh one.
                        TorneVik.Common.Error errorRead = Read(obj.Error, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Error error = errorRead;
                        // A null result leaves the existing Error in place, so a missing value
                        // never clears an earlier one.
                        if (error != null) { obj.Error = error; }
                        continue;
                    case 2:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
                        obj.IsSuccess = reader.ReadBoolean();
                        continue;
                    case 3:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
                        {
                            string trace = reader.ReadString();
                            // Only a non-null string replaces Trace, so the property keeps its
                            // prior value otherwise.
                            if (trace != null) obj.Trace = trace;
                        }
                        continue;
                    case 101:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Field 101 holds the StoreResponseDto payload, decoded through its own
                        // Read overload inside the sub-item window.
                        TorneVik.Common.StoreResponseDto dataRead = Read(obj.Data, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.StoreResponseDto data = dataRead;
                        if (data != null) { obj.Data = data; }
                        continue;
                    default:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
                        // Unknown field numbers are skipped whole, whatever their wire type. For
                        // example, a field 7 in the stream is consumed and ignored, so a sender
                        // with extra fields does not break decoding.
                        reader.SkipField();
                        continue;
                }
            }
            // For input with no fields, such as a zero-length sub-item, the loop never runs and
            // this line returns a new default instance rather than null.
            if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.StoreResponseDto>(), reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a SubscriptionPurchaseRequest as fields 1 to 5, 101 and 102. Null strings and a
        /// null IsTrial are left out, while the two booleans are always written.
        /// </summary>
        private static void Write(TorneVik.Common.SubscriptionPurchaseRequest obj, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance throws through
            // ThrowUnexpectedSubtype instead of being written with this layout and losing its
            // extra members.
            if (((object)obj).GetType() != typeof(TorneVik.Common.SubscriptionPurchaseRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.SubscriptionPurchaseRequest), ((object)obj).GetType());
            {
                string storeListingName = obj.StoreListingName;
                // A null string writes neither header nor value. The matching Read then never sees
                // field 1 and leaves StoreListingName at whatever the target held.
                if (storeListingName != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeListingName, writer);
                }
            }
            {
                string storeReceiptData = obj.StoreReceiptData;
                if (storeReceiptData != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeReceiptData, writer);
                }
            }
            {
                string storeReceiptSignature = obj.StoreReceiptSignature;
                if (storeReceiptSignature != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeReceiptSignature, writer);
                }
            }
            {
                // IsDebug is written even when false, as field 4 with a single 0 varint, so it is
                // always present on the wire.
                bool isDebug = obj.IsDebug;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isDebug, writer);
            }
            {
                string transactionId = obj.TransactionId;
                if (transactionId != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(transactionId, writer);
                }
            }
            {
                // AutoRenewal is likewise always written as field 101.
                bool autoRenewal = obj.AutoRenewal;
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(autoRenewal, writer);
            }
            {
                bool? isTrial = obj.IsTrial;
                // A null IsTrial writes nothing, so null and absent look the same on the wire.
                // Both true and false are written, for example false as header 102 followed by 0.
                // A reader can therefore tell "not set" apart from false.
                if (isTrial != null)
                {
                    bool isTrialValue = isTrial.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteBoolean(isTrialValue, writer);
                }
            }
        }

        /// <summary>
        /// Decodes a SubscriptionPurchaseRequest with the same field numbers its Write uses. Each
        /// field sets one property, and the last occurrence of a repeated scalar field wins.
        /// </summary>
        private static TorneVik.Common.SubscriptionPurchaseRequest Read(TorneVik.Common.SubscriptionPurchaseRequest obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        {
                            string storeListingName = reader.ReadString();
                            // A null string does not overwrite the property, matching the Write
                            // side, which omits null strings altogether.
                            if (storeListingName != null) obj.StoreListingName = storeListingName;
                        }
                        continue;
                    case 2:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        {
                            string storeReceiptData = reader.ReadString();
                            if (storeReceiptData != null) obj.StoreReceiptData = storeReceiptData;
                        }
                        continue;
                    case 3:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        {
                            string storeReceiptSignature = reader.ReadString();
                            if (storeReceiptSignature != null) obj.StoreReceiptSignature = storeReceiptSignature;
                        }
                        continue;
                    case 4:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        // Field 4 is the wire partner of the IsDebug value the Write always emits.
                        obj.IsDebug = reader.ReadBoolean();
                        continue;
                    case 5:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        {
                            string transactionId = reader.ReadString();
                            if (transactionId != null) obj.TransactionId = transactionId;
                        }
                        continue;
                    case 101:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        obj.AutoRenewal = reader.ReadBoolean();
                        continue;
                    case 102:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        // Assigning the bool to the nullable IsTrial makes it non-null. It stays
                        // null only when field 102 is absent, which is exactly when Write saw
                        // null.
                        obj.IsTrial = reader.ReadBoolean();
                        continue;
                    default:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
                        // Unrecognised fields are skipped, so a message carrying extra numbered
                        // fields still decodes.
                        reader.SkipField();
                        continue;
                }
            }
            // Returns an empty request, not null, when the message had no fields.
            if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseRequest(), reader); }
            return obj;
        }

        /// <summary>
        /// Encodes SubscriptionPurchaseDetails with three DateTime fields, a transaction id, a
        /// trial flag and an optional introductory-period flag.
        /// </summary>
        private static void Write(TorneVik.Common.SubscriptionPurchaseDetails obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(TorneVik.Common.SubscriptionPurchaseDetails)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.SubscriptionPurchaseDetails), ((object)obj).GetType());
            {
                // Each DateTime is always written, including default values. Its header uses the
                // length-delimited wire type because BclHelpers.WriteDateTime encodes the date as
                // a nested message.
                System.DateTime originalSubscriptionDate = obj.OriginalSubscriptionDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(originalSubscriptionDate, writer);
            }
            {
                System.DateTime billingStartDate = obj.BillingStartDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(billingStartDate, writer);
            }
            {
                System.DateTime billingEndDate = obj.BillingEndDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(billingEndDate, writer);
            }
            {
                string platformTransactionId = obj.PlatformTransactionId;
                // A null PlatformTransactionId leaves out field 4, so Read keeps the target's
                // existing value.
                if (platformTransactionId != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(platformTransactionId, writer);
                }
            }
            {
                // IsFreeTrial is always written as field 5, including false.
                bool isFreeTrial = obj.IsFreeTrial;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isFreeTrial, writer);
            }
            {
                bool? isIntroductoryPeriod = obj.IsIntroductoryPeriod;
                // A null IsIntroductoryPeriod omits field 6, while true or false is written. This
                // lets the reader tell an unset value apart from false.
                if (isIntroductoryPeriod != null)
                {
                    bool isIntroductoryPeriodValue = isIntroductoryPeriod.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteBoolean(isIntroductoryPeriodValue, writer);
                }
            }
        }

        /// <summary>
        /// Decodes SubscriptionPurchaseDetails and mirrors the field numbers its Write uses.
        /// </summary>
        private static TorneVik.Common.SubscriptionPurchaseDetails Read(TorneVik.Common.SubscriptionPurchaseDetails obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        // BclHelpers.ReadDateTime consumes the nested date encoding that
                        // WriteDateTime produced for field 1. The same holds for fields 2 and 3.
                        obj.OriginalSubscriptionDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        continue;
                    case 2:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        obj.BillingStartDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        continue;
                    case 3:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        obj.BillingEndDate = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        continue;
                    case 4:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        {
                            string platformTransactionId = reader.ReadString();
                            if (platformTransactionId != null) obj.PlatformTransactionId = platformTransactionId;
                        }
                        continue;
                    case 5:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        obj.IsFreeTrial = reader.ReadBoolean();
                        continue;
                    case 6:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        // Any value read for field 6 makes IsIntroductoryPeriod non-null, so it
                        // stays null only when the field is absent.
                        obj.IsIntroductoryPeriod = reader.ReadBoolean();
                        continue;
                    default:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
                        reader.SkipField();
                        continue;
                }
            }
            // Returns a new empty details object when the sub-item held no fields.
            if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseDetails(), reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a SubscriptionPurchaseResponse with two optional nested messages and a
        /// dictionary written as a repeated field of key/value entries.
        /// </summary>
        private static void Write(TorneVik.Common.SubscriptionPurchaseResponse obj, ProtoBuf.ProtoWriter writer)
        {
            // The exact-type check keeps subclasses from being written with this layout.
            if (((object)obj).GetType() != typeof(TorneVik.Common.SubscriptionPurchaseResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.SubscriptionPurchaseResponse), ((object)obj).GetType());
            {
                TorneVik.Common.InventoryTransactionResponse transactionResponse = obj.TransactionResponse;
                // The nested InventoryTransactionResponse is written only when present. Its bytes
                // are framed as a sub-item through its own Write overload.
                if (transactionResponse != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(transactionResponse, writer);
                    Write(transactionResponse, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                TorneVik.Common.StoreListingSkuDto purchasedStoreListing = obj.PurchasedStoreListing;
                // Field 2 follows the same pattern for the purchased listing and is omitted when
                // null.
                if (purchasedStoreListing != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(purchasedStoreListing, writer);
                    Write(purchasedStoreListing, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails> subscriptionDetails = obj.SubscriptionDetails;
                // A null dictionary writes nothing. An empty one also writes nothing, because the
                // loop has no entries, so null and empty look the same to the reader.
                if (subscriptionDetails != null)
                {
                    System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails> details = subscriptionDetails;
                    foreach (System.Collections.Generic.KeyValuePair<string, TorneVik.Common.SubscriptionPurchaseDetails> pair in details)
                    {
                        // Each entry becomes its own field 101 occurrence. For example, a
                        // dictionary with keys "a" and "b" produces two consecutive 101 sub-items,
                        // in the dictionary's enumeration order.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                        // The sub-item is started with a null object because the entry is a
                        // KeyValuePair struct, so no object reference goes with it. The pair
                        // overload then writes the key and value inside the frame.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                        Write(pair, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes a SubscriptionPurchaseResponse and rebuilds its details dictionary from repeated
        /// field 101 entries.
        /// </summary>
        private static TorneVik.Common.SubscriptionPurchaseResponse Read(TorneVik.Common.SubscriptionPurchaseResponse obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseResponse(), reader); }
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing TransactionResponse is passed so the nested Read can merge
                        // into it. A null result keeps the previous value.
                        TorneVik.Common.InventoryTransactionResponse transactionResponseRead = Read(obj.TransactionResponse, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.InventoryTransactionResponse transactionResponse = transactionResponseRead;
                        if (transactionResponse != null) { obj.TransactionResponse = transactionResponse; }
                        continue;
                    case 2:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseResponse(), reader); }
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        TorneVik.Common.StoreListingSkuDto purchasedStoreListingRead = Read(obj.PurchasedStoreListing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.StoreListingSkuDto purchasedStoreListing = purchasedStoreListingRead;
                        if (purchasedStoreListing != null) { obj.PurchasedStoreListing = purchasedStoreListing; }
                        continue;
                    case 101:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseResponse(), reader); }
                        {
                            // Entries are added to the response's existing dictionary when there
                            // is one, and a new dictionary is created only when the property is
                            // null. The original reference is kept so the code can later tell
                            // which case happened.
                            System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails> dictionary = obj.SubscriptionDetails;
                            System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails> original = dictionary;
                            if (dictionary == null) { dictionary = new System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails>(); }
                            // The current field number, 101, is saved so the loop below keeps
                            // consuming entries only while the next header carries that same
                            // number.
                            int field = reader.FieldNumber;
                            // Consecutive field 101 entries are read in one pass. With three
                            // back-to-back entries, the body runs three times and then
                            // TryReadFieldHeader finds a different number or the end, leaving that
                            // header for the outer loop.
                            do
                            {
                                System.Collections.Generic.Dictionary<string, TorneVik.Common.SubscriptionPurchaseDetails> target = dictionary;
                                // A default pair is passed in, and the pair overload builds the
                                // key and value from the entry's sub-item.
                                System.Collections.Generic.KeyValuePair<string, TorneVik.Common.SubscriptionPurchaseDetails> pair = default(System.Collections.Generic.KeyValuePair<string, TorneVik.Common.SubscriptionPurchaseDetails>);
                                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, TorneVik.Common.SubscriptionPurchaseDetails>>)target).Add(Read(pair, reader));
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            } while (reader.TryReadFieldHeader(field));
                            // If the entries went into the pre-existing dictionary, nothing needs
                            // reassigning. Only a newly created dictionary is stored on the
                            // response. Field 101 entries split apart by other fields re-enter
                            // this case and append to the same dictionary.
                            original = (object)original == (object)dictionary ? null : dictionary;
                            if (original != null) { obj.SubscriptionDetails = original; }
                        }
                        continue;
                    default:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseResponse(), reader); }
                        reader.SkipField();
                        continue;
                }
            }
            // With no fields, the result is a new response whose dictionary property is left as
            // the constructor set it.
            if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.SubscriptionPurchaseResponse(), reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a Response wrapping a SubscriptionPurchaseResponse. It uses the same layout as
        /// the other Response wrapper: an optional error, a success flag, an optional trace and an
        /// optional payload.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse> obj, ProtoBuf.ProtoWriter writer)
        {
            // Rejects any runtime type other than this exact generic instantiation.
            if (((object)obj).GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>), ((object)obj).GetType());
            {
                TorneVik.Common.Error error = obj.Error;
                // A null Error leaves out field 1. Otherwise the error is framed as a sub-item and
                // encoded by its own Write overload.
                if (error != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                    Write(error, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            {
                // IsSuccess is always written as field 2, so false is sent explicitly.
                bool isSuccess = obj.IsSuccess;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            }
            {
                string trace = obj.Trace;
                if (trace != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(trace, writer);
                }
            }
            {
                TorneVik.Common.SubscriptionPurchaseResponse data = obj.Data;
                // The payload goes in field 101 as a nested message through the
                // SubscriptionPurchaseResponse Write, and is left out when null.
                if (data != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                    Write(data, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Decodes the Response wrapper around a SubscriptionPurchaseResponse. It matches the field
        /// numbers written by the Write overload directly above.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse> Read(TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse> obj, ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing Error is handed to the nested Read for merging. A null
                        // result leaves it unchanged.
                        TorneVik.Common.Error errorRead = Read(obj.Error, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.Error error = errorRead;
                        if (error != null) { obj.Error = error; }
                        continue;
                    case 2:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
                        obj.IsSuccess = reader.ReadBoolean();
                        continue;
                    case 3:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
                        {
                            string trace = reader.ReadString();
                            // Trace is assigned only for a non-null string.
                            if (trace != null) obj.Trace = trace;
                        }
                        continue;
                    case 101:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing Data is passed so a payload split across several field 101
                        // occurrences is merged into one object instead of being replaced.
                        TorneVik.Common.SubscriptionPurchaseResponse dataRead = Read(obj.Data, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        TorneVik.Common.SubscriptionPurchaseResponse data = dataRead;
                        if (data != null) { obj.Data = data; }
                        continue;
                    default:
                        if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
                        // Unknown fields are skipped so that newer senders remain readable.
                        reader.SkipField();
                        continue;
                }
            }
            // Returns an empty wrapper for an empty message, never null.
            if (obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new TorneVik.Common.Response<TorneVik.Common.SubscriptionPurchaseResponse>(), reader); }
            return obj;
        }

        /// <summary>
        /// Encodes a BasePurchaseCreateRequest. It has always-present debug flag, user id, store
        /// and auto-redeem fields, plus three optional strings.
        /// </summary>
        private static void Write(TorneVik.Common.BasePurchaseCreateRequest obj, ProtoBuf.ProtoWriter writer)
        {
            if (((object)obj).GetType() != typeof(TorneVik.Common.BasePurchaseCreateRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.BasePurchaseCreateRequest), ((object)obj).GetType());
            {
                bool isDebug = obj.IsDebug;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(isDebug, writer);
            }
            {
                // UserId is written as an Int32 varint. Under the standard protobuf encoding, a
                // negative id takes ten bytes on the wire.
                int userId = obj.UserId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
            }
            {
                TorneVik.Common.PlatformStore store = obj.Store;
                // The header for field 3 is written before the value is mapped, so an unmapped
                // store throws after the header is already in the output.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                // Each known store maps to a fixed wire number, independent of the enum's own
                // numeric values. For example, Amazon is written as 2 and Unity as 5.
                switch (store)
                {
                    case TorneVik.Common.PlatformStore.Apple:
                        ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case TorneVik.Common.PlatformStore.Google:
                        ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case TorneVik.Common.PlatformStore.Amazon:
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case TorneVik.Common.PlatformStore.Facebook:
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case TorneVik.Common.PlatformStore.Condur:
                        ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case TorneVik.Common.PlatformStore.Unity:
                        ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    default:
                        // Any store value outside the six listed cases throws through
                        // ThrowEnumException instead of writing an undefined number.
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, store);
                        break;
                }
            }
            {
                string storeUserId = obj.StoreUserId;
                // StoreUserId, and the receipt data and signature below, are written only when
                // non-null.
                if (storeUserId != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeUserId, writer);
                }
            }
            {
                string storeReceiptData = obj.StoreReceiptData;
                if (storeReceiptData != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeReceiptData, writer);
                }
            }
            {
                string storeReceiptSignature = obj.StoreReceiptSignature;
                if (storeReceiptSignature != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(storeReceiptSignature, writer);
                }
            }
            {
                // AutoRedeem is always written as field 7, including false.
                bool autoRedeem = obj.AutoRedeem;
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(autoRedeem, writer);
            }
        }
    }
}

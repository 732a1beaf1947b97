/*
 * Reads and writes purchase, restore, store and response-envelope objects in the protobuf wire
 * format through protobuf-net's ProtoReader and ProtoWriter, as static overloads on the partial
 * Serializers type model. Each Write hands any subtype to ThrowUnexpectedSubtype, then emits
 * fields in ascending number order. It skips null references but always writes booleans. Each Read
 * loops over field headers until the reader reports none, creates its target on the first field,
 * sets or merges each known field and skips unknown ones, so it always returns a non-null object.
 * Nested messages are bracketed by StartSubItem and EndSubItem and dispatch to the matching
 * overload by static type.
 */
namespace Pantheon.Client
{
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using TorneVik.Common;

    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Decodes the Response envelope around a ProductIdsResponseDto. Field 1 is the Error
        /// sub-message, 2 the IsSuccess flag, 3 the Trace string and 101 (0x65) the Data
        /// sub-message. A non-null value passed in is filled in place, so fields absent from the
        /// stream keep their current values; with null, the first field read creates the object.
        /// </summary>
        private static Response<ProductIdsResponseDto> Read(Response<ProductIdsResponseDto> value, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns zero once the current message or sub-item has no more
            // fields, which ends the loop. Fields may arrive in any order and may repeat; a
            // repeated scalar simply overwrites the earlier value.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (num)
                {
                    case 1:
                        // Each case creates the target lazily and registers it with NoteObject
                        // before using it, so the reader's object tracking refers to the same
                        // instance that is finally returned.
                        if (value == null)
                        {
                            Response<ProductIdsResponseDto> response1;
                            response1 = new Response<ProductIdsResponseDto>();
                            ProtoReader.NoteObject(response1, reader);
                            value = response1;
                        }
                        // The current Error is handed to the nested Read, so a second field 1 can
                        // build on the first instead of starting over.
                        Error error3 = value.Error;
                        // StartSubItem limits the nested read to this field's length-prefixed
                        // bytes; the matching EndSubItem must follow so the outer loop resumes
                        // right after them.
                        token = ProtoReader.StartSubItem(reader);
                        Error error4 = Read(error3, reader);
                        ProtoReader.EndSubItem(token, reader);
                        Error error = error4;
                        // A null result leaves any existing Error in place rather than clearing
                        // it.
                        if (error == null)
                        {
                        }
                        else
                        {
                            value.Error = error;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            Response<ProductIdsResponseDto> response2;
                            response2 = new Response<ProductIdsResponseDto>();
                            ProtoReader.NoteObject(response2, reader);
                            value = response2;
                        }
                        // The flag arrives as a varint and is always assigned, so a false on the
                        // wire overwrites a true already on the object.
                        bool flag = reader.ReadBoolean();
                        value.IsSuccess = flag;
                        break;

                    case 3:
                        if (value == null)
                        {
                            Response<ProductIdsResponseDto> response3;
                            response3 = new Response<ProductIdsResponseDto>();
                            ProtoReader.NoteObject(response3, reader);
                            value = response3;
                        }
                        string str = reader.ReadString();
                        // A null string leaves Trace as it was instead of clearing it.
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.Trace = str;
                        }
                        break;

                    // Field 101 holds the payload. It is read with the same merge-into-existing
                    // pattern as the Error, using the ProductIdsResponseDto overload of Read.
                    case 0x65:
                        if (value == null)
                        {
                            Response<ProductIdsResponseDto> response4;
                            response4 = new Response<ProductIdsResponseDto>();
                            ProtoReader.NoteObject(response4, reader);
                            value = response4;
                        }
                        ProductIdsResponseDto data = value.Data;
                        token = ProtoReader.StartSubItem(reader);
                        ProductIdsResponseDto responseDto2 = Read(data, reader);
                        ProtoReader.EndSubItem(token, reader);
                        ProductIdsResponseDto responseDto = responseDto2;
                        // Only a non-null result replaces Data, so an existing payload is kept
                        // when the nested reader yields nothing.
                        if (responseDto == null)
                        {
                        }
                        else
                        {
                            value.Data = responseDto;
                        }
                        break;

                    // An unknown field number still creates the target. SkipField then discards
                    // that field's bytes according to its wire type, so decoding continues with
                    // the next header.
                    default:
                        if (value == null)
                        {
                            Response<ProductIdsResponseDto> response5;
                            response5 = new Response<ProductIdsResponseDto>();
                            ProtoReader.NoteObject(response5, reader);
                            value = response5;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // With an empty message no case runs, so this creates a default object; callers
            // therefore never get null back.
            if (value == null)
            {
                Response<ProductIdsResponseDto> response6;
                response6 = new Response<ProductIdsResponseDto>();
                ProtoReader.NoteObject(response6, reader);
                value = response6;
            }
            return value;
        }

        /// <summary>
        /// Writes PurchaseCountsDto as a protobuf map: each dictionary entry becomes its own
        /// field-1 sub-message holding the key and the count. value must be non-null, since
        /// value.GetType() on null throws NullReferenceException before anything is written.
        /// </summary>
        private static void Write(PurchaseCountsDto value, ProtoWriter writer)
        {
            // Only the exact type's fields are handled here, so any derived runtime type is passed
            // to ThrowUnexpectedSubtype rather than written as if it were the base type.
            if (value.GetType() != typeof(PurchaseCountsDto))
            {
                ThrowUnexpectedSubtype(typeof(PurchaseCountsDto), value.GetType());
            }
            Dictionary<string, int> userStoreListingPurchaseCounts = value.UserStoreListingPurchaseCounts;
            // A null dictionary writes nothing, which the Read below turns into a
            // PurchaseCountsDto whose dictionary is left unassigned.
            if (userStoreListingPurchaseCounts == null)
            {
            }
            else
            {
                // For two entries, say "a" with 3 and "b" with 1, this emits two separate field-1
                // headers, each followed by a length-prefixed sub-item; their order follows the
                // dictionary's enumeration order.
                foreach (KeyValuePair<string, int> pair in userStoreListingPurchaseCounts)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // null is passed to StartSubItem because the entry is a struct with no object
                    // identity to give the writer; the KeyValuePair overload of Write fills the
                    // sub-item.
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(pair, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Rebuilds PurchaseCountsDto by adding every field-1 entry into
        /// UserStoreListingPurchaseCounts. It reuses an existing dictionary when one is present and
        /// creates one only when the property is null.
        /// </summary>
        private static PurchaseCountsDto Read(PurchaseCountsDto value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            PurchaseCountsDto created;
                            created = new PurchaseCountsDto();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // The original reference is kept in dictionary2 so that, after reading,
                        // the code can tell whether a new dictionary was created and must be
                        // assigned.
                        Dictionary<string, int> userStoreListingPurchaseCounts = value.UserStoreListingPurchaseCounts;
                        Dictionary<string, int> dictionary2 = userStoreListingPurchaseCounts;
                        if (userStoreListingPurchaseCounts == null)
                        {
                            Dictionary<string, int> newCounts;
                            newCounts = new Dictionary<string, int>();
                            userStoreListingPurchaseCounts = newCounts;
                        }
                        // The current field number is saved in num so the do-while keeps consuming
                        // headers only while they repeat it; the outer while assigns num again
                        // before the next switch.
                        num = reader.FieldNumber;
                        // TryReadFieldHeader consumes the next header only when it carries the
                        // saved number. Headers 1, 1, 5 therefore read two entries here, and the 5
                        // is left for the outer loop, which skips it.
                        do
                        {
                            ICollection<KeyValuePair<string, int>> counts = userStoreListingPurchaseCounts;
                            KeyValuePair<string, int> empty;
                            // Each entry starts from a default pair, with a null key and a zero
                            // count, which the nested Read fills.
                            empty = new KeyValuePair<string, int>();
                            KeyValuePair<string, int> initial = empty;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, int> pair = Read(initial, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Adding through ICollection calls the Dictionary's Add, which throws
                            // ArgumentException if the key is already present, whether it came
                            // from earlier in the stream or from a dictionary the caller supplied.
                            counts.Add(pair);
                        }
                        while (reader.TryReadFieldHeader(num));
                        // The property is assigned only when a fresh dictionary was created; an
                        // existing one was already filled in place.
                        Dictionary<string, int> dictionary3 = dictionary2;
                        Dictionary<string, int> dictionary1 = userStoreListingPurchaseCounts;
                        if (dictionary3 == dictionary1)
                        {
                        }
                        else
                        {
                            value.UserStoreListingPurchaseCounts = dictionary1;
                        }
                        break;

                    default:
                        // Unknown fields still create the target, then are skipped so later fields
                        // can be read.
                        if (value == null)
                        {
                            PurchaseCountsDto created;
                            created = new PurchaseCountsDto();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default PurchaseCountsDto rather than null.
            if (value == null)
            {
                PurchaseCountsDto result;
                result = new PurchaseCountsDto();
                ProtoReader.NoteObject(result, reader);
                value = result;
            }
            return value;
        }

        /// <summary>
        /// Writes the purchase request as fields 1 to 5: listing name, receipt data, receipt
        /// signature, debug flag and transaction id. Null strings are omitted, while IsDebug is
        /// always written, so a false flag still costs a header and one byte.
        /// </summary>
        private static void Write(PurchaseRequest value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(PurchaseRequest))
            {
                ThrowUnexpectedSubtype(typeof(PurchaseRequest), value.GetType());
            }
            string storeListingName = value.StoreListingName;
            if (storeListingName == null)
            {
            }
            else
            {
                // Strings use the length-delimited wire type, so the header must say
                // WireType.String before WriteString adds the length and the text.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(storeListingName, writer);
            }
            string storeReceiptData = value.StoreReceiptData;
            if (storeReceiptData == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(storeReceiptData, writer);
            }
            string storeReceiptSignature = value.StoreReceiptSignature;
            if (storeReceiptSignature == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(storeReceiptSignature, writer);
            }
            bool isDebug = value.IsDebug;
            // Field 4 uses the varint wire type and is written even when false, so the reader
            // always sees an explicit value.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isDebug, writer);
            string transactionId = value.TransactionId;
            if (transactionId == null)
            {
            }
            else
            {
                // TransactionId is last at field 5. Its number, like the others, must match the
                // case in the Read below.
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(transactionId, writer);
            }
        }

        /// <summary>
        /// Reads fields 1 to 5 into a PurchaseRequest, one case per field. All string cases share
        /// the str local, and a null string leaves the matching property as it was.
        /// </summary>
        private static PurchaseRequest Read(PurchaseRequest value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                string str;
                switch (num)
                {
                    // Field 1 carries the store listing name.
                    case 1:
                        if (value == null)
                        {
                            PurchaseRequest request1;
                            request1 = new PurchaseRequest();
                            ProtoReader.NoteObject(request1, reader);
                            value = request1;
                        }
                        str = reader.ReadString();
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.StoreListingName = str;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            PurchaseRequest request2;
                            request2 = new PurchaseRequest();
                            ProtoReader.NoteObject(request2, reader);
                            value = request2;
                        }
                        str = reader.ReadString();
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.StoreReceiptData = str;
                        }
                        break;

                    case 3:
                        if (value == null)
                        {
                            PurchaseRequest request3;
                            request3 = new PurchaseRequest();
                            ProtoReader.NoteObject(request3, reader);
                            value = request3;
                        }
                        str = reader.ReadString();
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.StoreReceiptSignature = str;
                        }
                        break;

                    case 4:
                        if (value == null)
                        {
                            PurchaseRequest request4;
                            request4 = new PurchaseRequest();
                            ProtoReader.NoteObject(request4, reader);
                            value = request4;
                        }
                        // IsDebug is set from the varint even when false, so a true value on a
                        // passed-in object can be reset by the stream.
                        bool flag = reader.ReadBoolean();
                        value.IsDebug = flag;
                        break;

                    case 5:
                        if (value == null)
                        {
                            PurchaseRequest request5;
                            request5 = new PurchaseRequest();
                            ProtoReader.NoteObject(request5, reader);
                            value = request5;
                        }
                        str = reader.ReadString();
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.TransactionId = str;
                        }
                        break;

                    default:
                        // Any other field number is skipped after the target exists, so extra
                        // fields in the payload do not stop decoding.
                        if (value == null)
                        {
                            PurchaseRequest request6;
                            request6 = new PurchaseRequest();
                            ProtoReader.NoteObject(request6, reader);
                            value = request6;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default PurchaseRequest rather than null.
            if (value == null)
            {
                PurchaseRequest request7;
                request7 = new PurchaseRequest();
                ProtoReader.NoteObject(request7, reader);
                value = request7;
            }
            return value;
        }

        /// <summary>
        /// Writes two optional sub-messages: the inventory transaction result as field 1 and the
        /// purchased listing as field 2, each skipped when null.
        /// </summary>
        private static void Write(PurchaseResponse value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(PurchaseResponse))
            {
                ThrowUnexpectedSubtype(typeof(PurchaseResponse), value.GetType());
            }
            InventoryTransactionResponse transactionResponse = value.TransactionResponse;
            if (transactionResponse == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Unlike the map entries, the object itself is passed to StartSubItem, giving the
                // writer the instance being nested before the InventoryTransactionResponse
                // overload of Write fills it.
                SubItemToken token = ProtoWriter.StartSubItem(transactionResponse, writer);
                Write(transactionResponse, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            StoreListingSkuDto dto2 = value.PurchasedStoreListing;
            if (dto2 == null)
            {
            }
            else
            {
                // The purchased listing uses the same nesting pattern as field 1, dispatched to
                // the StoreListingSkuDto overload.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(dto2, writer);
                Write(dto2, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Reads the two sub-messages of PurchaseResponse. It passes the current property values to
        /// the nested readers so an existing TransactionResponse or PurchasedStoreListing can be
        /// filled rather than replaced.
        /// </summary>
        private static PurchaseResponse Read(PurchaseResponse value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            PurchaseResponse response1;
                            response1 = new PurchaseResponse();
                            ProtoReader.NoteObject(response1, reader);
                            value = response1;
                        }
                        // value is non-null here because of the block above, so reading its
                        // property cannot fail even when the caller passed null.
                        InventoryTransactionResponse transactionResponse = value.TransactionResponse;
                        token = ProtoReader.StartSubItem(reader);
                        InventoryTransactionResponse response2 = Read(transactionResponse, reader);
                        ProtoReader.EndSubItem(token, reader);
                        InventoryTransactionResponse response = response2;
                        // A null result keeps the current TransactionResponse instead of clearing
                        // it.
                        if (response == null)
                        {
                        }
                        else
                        {
                            value.TransactionResponse = response;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            PurchaseResponse response3;
                            response3 = new PurchaseResponse();
                            ProtoReader.NoteObject(response3, reader);
                            value = response3;
                        }
                        StoreListingSkuDto purchasedStoreListing = value.PurchasedStoreListing;
                        token = ProtoReader.StartSubItem(reader);
                        StoreListingSkuDto response4 = Read(purchasedStoreListing, reader);
                        ProtoReader.EndSubItem(token, reader);
                        StoreListingSkuDto dto = response4;
                        // A null result keeps the current PurchasedStoreListing.
                        if (dto == null)
                        {
                        }
                        else
                        {
                            value.PurchasedStoreListing = dto;
                        }
                        break;

                    default:
                        // Other fields are skipped after the target is created.
                        if (value == null)
                        {
                            PurchaseResponse response5;
                            response5 = new PurchaseResponse();
                            ProtoReader.NoteObject(response5, reader);
                            value = response5;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default PurchaseResponse, a fact the
            // Response<PurchaseResponse> reader below depends on.
            if (value == null)
            {
                PurchaseResponse response6;
                response6 = new PurchaseResponse();
                ProtoReader.NoteObject(response6, reader);
                value = response6;
            }
            return value;
        }

        /// <summary>
        /// Writes the Response envelope for a PurchaseResponse with the field layout its Read
        /// expects: Error as 1, IsSuccess as 2, Trace as 3 and Data as 101. Error and Data are
        /// nested sub-messages, Trace is a string and IsSuccess a varint.
        /// </summary>
        private static void Write(Response<PurchaseResponse> value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Response<PurchaseResponse>))
            {
                ThrowUnexpectedSubtype(typeof(Response<PurchaseResponse>), value.GetType());
            }
            Error error = value.Error;
            if (error == null)
            {
            }
            else
            {
                // The Error goes out as a length-delimited sub-message through the Error overload
                // of Write.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            bool isSuccess = value.IsSuccess;
            // IsSuccess is always emitted, so a false value appears on the wire as field 2 with a
            // varint 0.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = value.Trace;
            if (trace == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            PurchaseResponse data = value.Data;
            if (data == null)
            {
            }
            else
            {
                // Data is written with tag 101 and wire type String, the length-delimited type
                // protobuf uses for nested messages; the Read side's case 0x65 must keep the same
                // number.
                ProtoWriter.WriteFieldHeader(0x65, WireType.String, writer);
                SubItemToken token2 = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Decodes the envelope produced by the Write above. Field 1 goes to the Error reader,
        /// field 101 to the PurchaseResponse reader in this file, and fields 2 and 3 are read
        /// directly.
        /// </summary>
        private static Response<PurchaseResponse> Read(Response<PurchaseResponse> value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            Response<PurchaseResponse> response1;
                            response1 = new Response<PurchaseResponse>();
                            ProtoReader.NoteObject(response1, reader);
                            value = response1;
                        }
                        // Passing the existing Error lets a repeated field 1 merge with it.
                        Error error = value.Error;
                        token = ProtoReader.StartSubItem(reader);
                        Error readError = Read(error, reader);
                        ProtoReader.EndSubItem(token, reader);
                        Error error2 = readError;
                        // A null Error result leaves the current value untouched.
                        if (error2 == null)
                        {
                        }
                        else
                        {
                            value.Error = error2;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            Response<PurchaseResponse> response2;
                            response2 = new Response<PurchaseResponse>();
                            ProtoReader.NoteObject(response2, reader);
                            value = response2;
                        }
                        // IsSuccess is assigned on every occurrence, so the last field 2 in the
                        // stream wins.
                        bool flag = reader.ReadBoolean();
                        value.IsSuccess = flag;
                        break;

                    case 3:
                        if (value == null)
                        {
                            Response<PurchaseResponse> response3;
                            response3 = new Response<PurchaseResponse>();
                            ProtoReader.NoteObject(response3, reader);
                            value = response3;
                        }
                        string str = reader.ReadString();
                        // A null Trace leaves the existing one in place.
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.Trace = str;
                        }
                        break;

                    case 0x65:
                        if (value == null)
                        {
                            Response<PurchaseResponse> response4;
                            response4 = new Response<PurchaseResponse>();
                            ProtoReader.NoteObject(response4, reader);
                            value = response4;
                        }
                        PurchaseResponse data = value.Data;
                        token = ProtoReader.StartSubItem(reader);
                        // This calls the PurchaseResponse overload above. It fills data in place
                        // when data is non-null and otherwise creates one, and it never returns
                        // null, so the check below always takes the assigning branch.
                        PurchaseResponse response5 = Read(data, reader);
                        ProtoReader.EndSubItem(token, reader);
                        PurchaseResponse response = response5;
                        if (response == null)
                        {
                        }
                        else
                        {
                            value.Data = response;
                        }
                        break;

                    default:
                        // Unknown fields are skipped after the envelope is created.
                        if (value == null)
                        {
                            Response<PurchaseResponse> response6;
                            response6 = new Response<PurchaseResponse>();
                            ProtoReader.NoteObject(response6, reader);
                            value = response6;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default envelope rather than null.
            if (value == null)
            {
                Response<PurchaseResponse> response7;
                response7 = new Response<PurchaseResponse>();
                ProtoReader.NoteObject(response7, reader);
                value = response7;
            }
            return value;
        }

        /// <summary>
        /// Writes only the receipt data and signature, as fields 1 and 2, each omitted when null.
        /// Unlike PurchaseRequest, the numbering starts with the receipt data.
        /// </summary>
        private static void Write(RestoreRequest value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(RestoreRequest))
            {
                ThrowUnexpectedSubtype(typeof(RestoreRequest), value.GetType());
            }
            string storeReceiptData = value.StoreReceiptData;
            if (storeReceiptData == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(storeReceiptData, writer);
            }
            string storeReceiptSignature = value.StoreReceiptSignature;
            if (storeReceiptSignature == null)
            {
            }
            else
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(storeReceiptSignature, writer);
            }
        }

        /// <summary>
        /// Mirrors the write: fields 1 and 2 become StoreReceiptData and StoreReceiptSignature,
        /// anything else is skipped, and an empty message yields a default RestoreRequest.
        /// </summary>
        private static RestoreRequest Read(RestoreRequest value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                string str;
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            RestoreRequest request1;
                            request1 = new RestoreRequest();
                            ProtoReader.NoteObject(request1, reader);
                            value = request1;
                        }
                        str = reader.ReadString();
                        // A null string keeps the existing receipt data.
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.StoreReceiptData = str;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            RestoreRequest request2;
                            request2 = new RestoreRequest();
                            ProtoReader.NoteObject(request2, reader);
                            value = request2;
                        }
                        str = reader.ReadString();
                        // A null string keeps the existing signature.
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.StoreReceiptSignature = str;
                        }
                        break;

                    default:
                        if (value == null)
                        {
                            RestoreRequest request3;
                            request3 = new RestoreRequest();
                            ProtoReader.NoteObject(request3, reader);
                            value = request3;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default RestoreRequest rather than null.
            if (value == null)
            {
                RestoreRequest request4;
                request4 = new RestoreRequest();
                ProtoReader.NoteObject(request4, reader);
                value = request4;
            }
            return value;
        }

        /// <summary>
        /// Writes two repeated fields: each InventoryTransactionResponse as its own field-1
        /// sub-message, then each restored listing as a field-2 sub-message. A list with three
        /// transactions and one listing produces headers 1, 1, 1, 2.
        /// </summary>
        private static void Write(RestoreResponse value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(RestoreResponse))
            {
                ThrowUnexpectedSubtype(typeof(RestoreResponse), value.GetType());
            }
            List<InventoryTransactionResponse> transactionResponses = value.TransactionResponses;
            // A null list writes no field-1 entries at all.
            if (transactionResponses == null)
            {
            }
            else
            {
                foreach (InventoryTransactionResponse response in transactionResponses)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(response, writer);
                    Write(response, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<StoreListingSkuDto> restoredStoreListings = value.RestoredStoreListings;
            if (restoredStoreListings == null)
            {
            }
            else
            {
                // Listings are written after all transactions, so the two kinds never interleave
                // in the output.
                foreach (StoreListingSkuDto dto in restoredStoreListings)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(dto, writer);
                    Write(dto, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Collects repeated fields 1 and 2 into TransactionResponses and RestoredStoreListings. It
        /// appends to lists that already exist instead of replacing them, so entries present on a
        /// passed-in object are kept ahead of the new ones.
        /// </summary>
        private static RestoreResponse Read(RestoreResponse value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                List<InventoryTransactionResponse> transactionResponses;
                int fieldNumber;
                SubItemToken token;
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            RestoreResponse response1;
                            response1 = new RestoreResponse();
                            ProtoReader.NoteObject(response1, reader);
                            value = response1;
                        }
                        transactionResponses = value.TransactionResponses;
                        // list2 keeps the original reference for the assign-back check after the
                        // loop.
                        List<InventoryTransactionResponse> list2 = transactionResponses;
                        if (transactionResponses == null)
                        {
                            List<InventoryTransactionResponse> newResponses;
                            newResponses = new List<InventoryTransactionResponse>();
                            transactionResponses = newResponses;
                        }
                        // The field number is saved so the do-while below continues only over
                        // consecutive headers with that number.
                        fieldNumber = reader.FieldNumber;
                        // With headers 1, 1, 2, this reads two transactions, then
                        // TryReadFieldHeader(1) fails on the 2 without consuming it and the outer
                        // loop handles field 2. If field 1 appears again later, the outer loop
                        // returns here and appends to the same list.
                        do
                        {
                            List<InventoryTransactionResponse> responses = transactionResponses;
                            token = ProtoReader.StartSubItem(reader);
                            // Each element starts from null, cast to select the
                            // InventoryTransactionResponse overload, so every entry is a new
                            // object rather than a merge into an earlier one.
                            InventoryTransactionResponse item = Read((InventoryTransactionResponse)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            responses.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        List<InventoryTransactionResponse> list3 = list2;
                        List<InventoryTransactionResponse> list1 = transactionResponses;
                        // The list is assigned to the property only when a fresh one was created
                        // above.
                        if (list3 == list1)
                        {
                        }
                        else
                        {
                            value.TransactionResponses = list1;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            RestoreResponse response2;
                            response2 = new RestoreResponse();
                            ProtoReader.NoteObject(response2, reader);
                            value = response2;
                        }
                        // list4 keeps the original listing reference for the same assign-back
                        // check as field 1.
                        List<StoreListingSkuDto> restoredStoreListings = value.RestoredStoreListings;
                        List<StoreListingSkuDto> list4 = restoredStoreListings;
                        if (restoredStoreListings == null)
                        {
                            List<StoreListingSkuDto> newListings;
                            newListings = new List<StoreListingSkuDto>();
                            restoredStoreListings = newListings;
                        }
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<StoreListingSkuDto> listings = restoredStoreListings;
                            token = ProtoReader.StartSubItem(reader);
                            // As with field 1, each listing is a fresh StoreListingSkuDto,
                            // appended in stream order.
                            StoreListingSkuDto listing = Read((StoreListingSkuDto)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            listings.Add(listing);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        List<StoreListingSkuDto> list5 = list4;
                        List<StoreListingSkuDto> list6 = restoredStoreListings;
                        // The property is assigned only when the list was newly created.
                        if (list5 == list6)
                        {
                        }
                        else
                        {
                            value.RestoredStoreListings = list6;
                        }
                        break;

                    default:
                        if (value == null)
                        {
                            RestoreResponse response3;
                            response3 = new RestoreResponse();
                            ProtoReader.NoteObject(response3, reader);
                            value = response3;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default RestoreResponse, whose lists stay as the
            // constructor left them.
            if (value == null)
            {
                RestoreResponse response4;
                response4 = new RestoreResponse();
                ProtoReader.NoteObject(response4, reader);
                value = response4;
            }
            return value;
        }

        /// <summary>
        /// Writes the StoreFronts map as repeated field-1 entries, then the Version string as field
        /// 2 when it is set.
        /// </summary>
        private static void Write(StoreDto value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(StoreDto))
            {
                ThrowUnexpectedSubtype(typeof(StoreDto), value.GetType());
            }
            Dictionary<string, StoreFrontMappingDto> storeFronts = value.StoreFronts;
            if (storeFronts == null)
            {
            }
            else
            {
                foreach (KeyValuePair<string, StoreFrontMappingDto> pair in storeFronts)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // null is passed to StartSubItem because the entry is a struct; the
                    // KeyValuePair overload of Write fills the key and the StoreFrontMappingDto.
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(pair, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            string version = value.Version;
            if (version == null)
            {
            }
            else
            {
                // Version is written after the map, though the Read below accepts the two fields
                // in either order.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(version, writer);
            }
        }

        /// <summary>
        /// Rebuilds StoreDto: field 1 entries are added to StoreFronts, field 2 sets Version, and
        /// other fields are skipped.
        /// </summary>
        private static StoreDto Read(StoreDto value, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (value == null)
                        {
                            StoreDto created;
                            created = new StoreDto();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        Dictionary<string, StoreFrontMappingDto> storeFronts = value.StoreFronts;
                        // dictionary2 holds the original reference so the code can tell later
                        // whether a new dictionary must be assigned.
                        Dictionary<string, StoreFrontMappingDto> dictionary2 = storeFronts;
                        if (storeFronts == null)
                        {
                            Dictionary<string, StoreFrontMappingDto> newStoreFronts;
                            newStoreFronts = new Dictionary<string, StoreFrontMappingDto>();
                            storeFronts = newStoreFronts;
                        }
                        // num is reused to hold the map's field number for the TryReadFieldHeader
                        // test; the outer while assigns it again before the next switch.
                        num = reader.FieldNumber;
                        do
                        {
                            ICollection<KeyValuePair<string, StoreFrontMappingDto>> fronts = storeFronts;
                            KeyValuePair<string, StoreFrontMappingDto> empty;
                            // Each entry starts from a default pair, with a null key and a null
                            // mapping, which the nested Read fills.
                            empty = new KeyValuePair<string, StoreFrontMappingDto>();
                            KeyValuePair<string, StoreFrontMappingDto> initial = empty;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            KeyValuePair<string, StoreFrontMappingDto> pair = Read(initial, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Dictionary's Add throws ArgumentException on a key already present,
                            // whether it came from the stream or from a dictionary supplied by the
                            // caller.
                            fronts.Add(pair);
                        }
                        while (reader.TryReadFieldHeader(num));
                        Dictionary<string, StoreFrontMappingDto> dictionary3 = dictionary2;
                        Dictionary<string, StoreFrontMappingDto> dictionary1 = storeFronts;
                        // Only a newly created dictionary is assigned; an existing one was filled
                        // in place.
                        if (dictionary3 == dictionary1)
                        {
                        }
                        else
                        {
                            value.StoreFronts = dictionary1;
                        }
                        break;

                    case 2:
                        if (value == null)
                        {
                            StoreDto created;
                            created = new StoreDto();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        string str = reader.ReadString();
                        // A null string leaves Version unchanged.
                        if (str == null)
                        {
                        }
                        else
                        {
                            value.Version = str;
                        }
                        break;

                    default:
                        // Unknown fields still create the target, then are skipped.
                        if (value == null)
                        {
                            StoreDto created;
                            created = new StoreDto();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // An empty message yields a default StoreDto rather than null.
            if (value == null)
            {
                StoreDto result;
                result = new StoreDto();
                ProtoReader.NoteObject(result, reader);
                value = result;
            }
            return value;
        }
    }
}

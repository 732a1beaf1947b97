/*
 * Encodes and decodes four subscription payloads in the protobuf wire format: a grant, a store
 * receipt, a manifest that maps string keys to subscriptions, and a trial-eligibility map, plus
 * `Response` wrappers around the manifest and the eligibility map. Every type has a `Write` and a
 * `Read` overload, and the wrappers and maps call the overloads for nested types between a
 * `StartSubItem`/`EndSubItem` pair. Each `Write` emits fields in ascending field-number order.
 * Each `Read` loops over field headers, creating its object on the first field it meets, so it
 * merges into an instance the caller passes and otherwise returns a new one, never null. Unknown
 * fields are skipped so that newer senders stay readable.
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
        /// Serializes a grant as three fields: commodity key (1), quantity (2) and flags (3). The
        /// caller must pass a non-null value, because `GetType` is called on it first.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.SubscriptionGrantDto value, ProtoWriter writer)
        {
            // Only the exact type is accepted. An instance of a derived class is rejected instead
            // of being written with its extra members silently dropped.
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.SubscriptionGrantDto))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.SubscriptionGrantDto), value.GetType());
            }
            // A null key produces no field at all, so on reading it stays at whatever the target
            // object already holds.
            string commodityKey;
            if ((commodityKey = value.CommodityKey) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(commodityKey, writer);
            }
            // Quantity is written even when it is 0. A reader therefore always sees field 2,
            // unlike the optional string field.
            int quantity = value.Quantity;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
            // The flags are sent as their raw integer value. Any combination of bits, including
            // ones outside the declared members, is written without a check.
            TorneVik.Common.Enums.SubscriptionGrantFlags flags = value.Flags;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32((int)flags, writer);
        }

        /// <summary>
        /// Reads a grant until the reader reports no more fields. If `value` is non-null, fields
        /// present on the wire overwrite its members and absent ones keep their current values.
        /// </summary>
        private static TorneVik.Common.Subscriptions.SubscriptionGrantDto Read(TorneVik.Common.Subscriptions.SubscriptionGrantDto value, ProtoReader reader)
        {
            int field;
            // `ReadFieldHeader` returns 0 at the end of the message or sub-item, which ends the
            // loop.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The instance is created lazily and registered with the reader
                            // through `NoteObject` before any member is set on it. This repeats in
                            // every case, so whichever field arrives first creates the object.
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionGrantDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            string commodityKey;
                            // A null string from the reader leaves the existing key untouched
                            // instead of clearing it.
                            if ((commodityKey = reader.ReadString()) != null)
                            {
                                value.CommodityKey = commodityKey;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionGrantDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            int quantity = reader.ReadInt32();
                            value.Quantity = quantity;
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionGrantDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The integer is cast straight to the flags type. Unknown bit patterns
                            // are kept rather than rejected, which mirrors the unchecked cast in
                            // `Write`.
                            TorneVik.Common.Enums.SubscriptionGrantFlags flags = (TorneVik.Common.Enums.SubscriptionGrantFlags)reader.ReadInt32();
                            value.Flags = flags;
                            break;
                        }

                    // Unrecognised field numbers are consumed and discarded. The object is still
                    // created, so a message containing only unknown fields yields a default grant.
                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionGrantDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            reader.SkipField();
                            break;
                        }

                }
            }
            // With an empty message and a null `value`, the loop body never runs. The object is
            // created here so the method never returns null.
            if (value == null)
            {
                value = new TorneVik.Common.Subscriptions.SubscriptionGrantDto();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Serializes receipt information as fields 1–3 (listing name, receipt, signature), 4
        /// (store) and 5 (bundle). The store enum is translated to a fixed wire number rather than
        /// cast.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto), value.GetType());
            }
            string storeListingName;
            if ((storeListingName = value.StoreListingName) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(storeListingName, writer);
            }
            string receipt;
            if ((receipt = value.Receipt) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(receipt, writer);
            }
            string receiptSignature;
            if ((receiptSignature = value.ReceiptSignature) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(receiptSignature, writer);
            }
            // The store is always written, even for the first member, so field 4 is present in
            // every encoded receipt.
            TorneVik.Common.PlatformStore platformStore = value.PlatformStore;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            TorneVik.Common.PlatformStore store;
            // Each store is compared by name and given an explicit wire number, 0 through 5. The
            // wire values therefore stay fixed even if the enum's underlying numbers change. For
            // example, `AppleAppStore` is always sent as 3.
            if ((store = platformStore) == TorneVik.Common.PlatformStore.Boa)
            {
                ProtoWriter.WriteInt32(0, writer);
            }
            else if (store == TorneVik.Common.PlatformStore.GoogleStore)
            {
                ProtoWriter.WriteInt32(1, writer);
            }
            else if (store == TorneVik.Common.PlatformStore.AmazonWeb)
            {
                ProtoWriter.WriteInt32(2, writer);
            }
            else if (store == TorneVik.Common.PlatformStore.AppleAppStore)
            {
                ProtoWriter.WriteInt32(3, writer);
            }
            else if (store == TorneVik.Common.PlatformStore.SteamStore)
            {
                ProtoWriter.WriteInt32(4, writer);
            }
            else
            {
                // Any value not among the six listed members, such as an integer cast to the enum,
                // raises an enum error from the writer. In that case nothing is written after the
                // field-4 header.
                if (store != TorneVik.Common.PlatformStore.Discord)
                {
                    ProtoWriter.ThrowEnumException(writer, store);
                }
                ProtoWriter.WriteInt32(5, writer);
            }
            // The bundle uses field 5 and is written after the store, keeping the fields in
            // ascending order.
            string bundle;
            if ((bundle = value.Bundle) != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(bundle, writer);
            }
        }

        /// <summary>
        /// Reads receipt information, merging into `value` when one is supplied. The store number
        /// is mapped back through the inverse of the table in `Write`.
        /// </summary>
        private static TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto Read(TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto value, ProtoReader reader)
        {
            // `platformStore` is declared outside the loop and starts at the enum default. It is
            // assigned only from field 4, and if field 4 appears twice, the last occurrence wins.
            TorneVik.Common.PlatformStore platformStore = default;
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                string text;
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            if ((text = reader.ReadString()) != null)
                            {
                                value.StoreListingName = text;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            if ((text = reader.ReadString()) != null)
                            {
                                value.Receipt = text;
                            }
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            if ((text = reader.ReadString()) != null)
                            {
                                value.ReceiptSignature = text;
                            }
                            break;
                        }

                    case 4:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The wire number is read as a plain integer first, so an unknown
                            // value can be reported before anything is stored.
                            int storeNumber = reader.ReadInt32();
                            switch (storeNumber)
                            {

                                case 0:
                                    platformStore = TorneVik.Common.PlatformStore.Boa;
                                    break;
                                case 1:
                                    platformStore = TorneVik.Common.PlatformStore.GoogleStore;
                                    break;
                                case 2:
                                    platformStore = TorneVik.Common.PlatformStore.AmazonWeb;
                                    break;
                                case 3:
                                    platformStore = TorneVik.Common.PlatformStore.AppleAppStore;
                                    break;
                                case 4:
                                    platformStore = TorneVik.Common.PlatformStore.SteamStore;
                                    break;
                                case 5:
                                    platformStore = TorneVik.Common.PlatformStore.Discord;
                                    break;

                                // A wire number outside 0–5, for example 9 from a newer sender,
                                // raises an enum error. It is not mapped to a default store.
                                default:
                                    reader.ThrowEnumException(typeof(TorneVik.Common.PlatformStore), storeNumber);
                                    break;
                            }

                            // The store is copied onto the object only after a successful mapping,
                            // so an existing store is replaced only by a recognised value.
                            TorneVik.Common.PlatformStore store = platformStore;
                            value.PlatformStore = store;
                            break;
                        }

                    case 5:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            if ((text = reader.ReadString()) != null)
                            {
                                value.Bundle = text;
                            }
                            break;
                        }

                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                                ProtoReader.NoteObject(value, reader);
                            }
                            reader.SkipField();
                            break;
                        }

                }
            }
            if (value == null)
            {
                value = new TorneVik.Common.Subscriptions.SubscriptionReceiptInfoDto();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Serializes a manifest as a repeated field 1, one entry per dictionary pair, followed by
        /// the version string as field 2.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.SubscriptionsManifest value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.SubscriptionsManifest))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.SubscriptionsManifest), value.GetType());
            }
            Dictionary<string, TorneVik.Common.Subscriptions.SubscriptionDto> subscriptions;
            // A null dictionary and an empty one both produce no field 1 on the wire, so a reader
            // cannot tell the two apart.
            if ((subscriptions = value.Subscriptions) != null)
            {
                SubItemToken token;
                foreach (KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> entry in subscriptions)
                {
                    // Each pair becomes its own length-delimited field 1. The pair itself is
                    // encoded by the `KeyValuePair` overload of `Write`. A dictionary with three
                    // entries yields three field-1 records in enumeration order.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // A key/value pair is a value type, so no object instance is passed to
                    // `StartSubItem`, only the writer.
                    token = ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // The version is optional. It is written after all entries so that field numbers stay
            // ascending.
            string version;
            if ((version = value.Version) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(version, writer);
            }
        }

        /// <summary>
        /// Reads a manifest. Pairs from field 1 are added into the existing `Subscriptions`
        /// dictionary when there is one, or into a new dictionary that is then attached.
        /// </summary>
        private static TorneVik.Common.Subscriptions.SubscriptionsManifest Read(TorneVik.Common.Subscriptions.SubscriptionsManifest value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionsManifest();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // `target` is the dictionary that will be filled. `dictionary` keeps
                            // the original reference so the code can tell afterwards whether a new
                            // dictionary was created.
                            Dictionary<string, TorneVik.Common.Subscriptions.SubscriptionDto> target = value.Subscriptions;
                            Dictionary<string, TorneVik.Common.Subscriptions.SubscriptionDto> dictionary = target;
                            if (dictionary == null)
                            {
                                target = new Dictionary<string, TorneVik.Common.Subscriptions.SubscriptionDto>();
                            }

                            // The current field number is saved so the loop below can keep
                            // consuming pairs for as long as the next header repeats it.
                            var fieldNumber = reader.FieldNumber;
                            // Each iteration reads one length-delimited pair and adds it through
                            // `ICollection<T>.Add`. On a `Dictionary`, that throws if the key is
                            // already present, either from earlier on the wire or from a
                            // pre-existing entry in a reused dictionary. `TryReadFieldHeader`
                            // consumes the next header only when it matches, so a different field
                            // falls back to the outer loop.
                            do
                            {
                                KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> dictionaryKvp = default(KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>);
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto> entry = Read(dictionaryKvp, reader);
                                ProtoReader.EndSubItem(token, reader);
                                ((ICollection<KeyValuePair<string, TorneVik.Common.Subscriptions.SubscriptionDto>>)target).Add(entry);
                            } while (reader.TryReadFieldHeader(fieldNumber));
                            // If `Subscriptions` was non-null, entries were added in place and
                            // nothing needs assigning. If it was null, the new dictionary is
                            // assigned here. For example, a null map with two field-1 records ends
                            // up holding a new two-entry dictionary. A later run of field 1
                            // further down the message then merges into that same dictionary.
                            dictionary = dictionary == target ? null : target;
                            if (dictionary != null)
                            {
                                value.Subscriptions = dictionary;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionsManifest();
                                ProtoReader.NoteObject(value, reader);
                            }
                            string version;
                            if ((version = reader.ReadString()) != null)
                            {
                                value.Version = version;
                            }
                            break;
                        }

                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.SubscriptionsManifest();
                                ProtoReader.NoteObject(value, reader);
                            }
                            reader.SkipField();
                            break;
                        }

                }
            }
            if (value == null)
            {
                value = new TorneVik.Common.Subscriptions.SubscriptionsManifest();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Serializes the response wrapper for a manifest: error (1), success flag (2), trace (3)
        /// and the manifest payload (101).
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest> value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>), value.GetType());
            }
            // The error is written as a nested message only when it is set. The object is passed
            // to `StartSubItem` along with the writer.
            TorneVik.Common.Error error;
            if ((error = value.Error) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // The success flag is always written, so `false` is sent explicitly rather than left
            // absent.
            bool isSuccess = value.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace;
            if ((trace = value.Trace) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            // The payload sits at field 101, apart from the wrapper's own fields 1–3. It is
            // encoded by the manifest `Write` inside its own sub-item, so its field numbers do not
            // clash with the wrapper's.
            TorneVik.Common.Subscriptions.SubscriptionsManifest data;
            if ((data = value.Data) != null)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a manifest response. Nested error and payload messages are decoded into the
        /// wrapper's existing `Error` and `Data` objects when those are already set.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest> Read(TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest> value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The current `Error`, possibly null, is handed to the nested `Read`
                            // so a second field-1 record merges into the same error instead of
                            // replacing it.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Error readError = Read(value.Error, reader);
                            ProtoReader.EndSubItem(token, reader);
                            TorneVik.Common.Error error;
                            if ((error = readError) != null)
                            {
                                value.Error = error;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            bool isSuccess = reader.ReadBoolean();
                            value.IsSuccess = isSuccess;
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            string trace;
                            if ((trace = reader.ReadString()) != null)
                            {
                                value.Trace = trace;
                            }
                            break;
                        }

                    case 101:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Subscriptions.SubscriptionsManifest readData = Read(value.Data, reader);
                            // `EndSubItem` must follow the nested read so the reader returns to
                            // the wrapper's remaining bytes.
                            ProtoReader.EndSubItem(token, reader);
                            TorneVik.Common.Subscriptions.SubscriptionsManifest data;
                            // The nested manifest reader never returns null, so in practice `Data`
                            // is always set once field 101 appears, even if the sub-message was
                            // empty.
                            if ((data = readData) != null)
                            {
                                value.Data = data;
                            }
                            break;
                        }

                    // Unknown wrapper fields are skipped, which also covers payload field numbers
                    // this overload does not know.
                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            reader.SkipField();
                            break;
                        }

                }
            }
            // An empty wrapper message still produces an object, with `IsSuccess` left at its
            // default.
            if (value == null)
            {
                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.SubscriptionsManifest>();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Serializes trial eligibility as a repeated field 1 of string-to-bool pairs. Each pair is
        /// written by the `KeyValuePair&lt;string, bool&gt;` overload of `Write`.
        /// </summary>
        private static void Write(TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse), value.GetType());
            }
            Dictionary<string, bool> trialSubscriptions;
            // When the map is null or empty, the message body is empty. Reading it back gives an
            // object whose map is left as the constructor made it.
            if ((trialSubscriptions = value.TrialSubscriptions) != null)
            {
                SubItemToken token;
                foreach (KeyValuePair<string, bool> entry in trialSubscriptions)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    token = ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Reads trial eligibility, adding pairs into the existing `TrialSubscriptions` dictionary
        /// or into a new one. This follows the same merge rules as the manifest reader.
        /// </summary>
        private static TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse Read(TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The original reference is kept in `dictionary` so the code can
                            // decide afterwards whether the property needs assigning.
                            Dictionary<string, bool> target = value.TrialSubscriptions;
                            Dictionary<string, bool> dictionary = target;
                            if (dictionary == null)
                            {
                                target = new Dictionary<string, bool>();
                            }

                            // Consecutive field-1 records are read in one pass. A duplicate key,
                            // either on the wire or already in the dictionary, makes the `Add`
                            // below throw.
                            var fieldNumber = reader.FieldNumber;
                            do
                            {
                                KeyValuePair<string, bool> dictionaryKvp = default(KeyValuePair<string, bool>);
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                KeyValuePair<string, bool> entry = Read(dictionaryKvp, reader);
                                ProtoReader.EndSubItem(token, reader);
                                ((ICollection<KeyValuePair<string, bool>>)target).Add(entry);
                            } while (reader.TryReadFieldHeader(fieldNumber));
                            // Assignment happens only when a new dictionary was built. For
                            // example, an existing map with one entry plus two new wire entries
                            // ends with three entries in the same dictionary instance.
                            dictionary = dictionary == target ? null : target;
                            if (dictionary != null)
                            {
                                value.TrialSubscriptions = dictionary;
                            }
                            break;
                        }

                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse();
                                ProtoReader.NoteObject(value, reader);
                            }
                            reader.SkipField();
                            break;
                        }

                }
            }
            if (value == null)
            {
                value = new TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }

        /// <summary>
        /// Writes the eligibility response wrapper with the same layout as the manifest wrapper.
        /// Only the payload at field 101 differs, encoded through the eligibility `Write`.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse> value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>), value.GetType());
            }
            TorneVik.Common.Error error;
            if ((error = value.Error) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(error, writer);
                // The error is encoded by the `Error` overload of `Write`, nested as a
                // length-delimited sub-message.
                Write(error, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // As with the manifest wrapper, the success flag is emitted unconditionally.
            bool isSuccess = value.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace;
            if ((trace = value.Trace) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse data;
            if ((data = value.Data) != null)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads an eligibility response. Nested objects are merged into existing instances, and a
        /// new wrapper is created only when `value` is null.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse> Read(TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse> value, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The sub-item bracket limits the nested `Error` read to the bytes of
                            // field 1. Without it, the nested loop would run on into the wrapper's
                            // remaining fields.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Error readError = Read(value.Error, reader);
                            ProtoReader.EndSubItem(token, reader);
                            TorneVik.Common.Error error;
                            if ((error = readError) != null)
                            {
                                value.Error = error;
                            }
                            break;
                        }

                    case 2:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            bool isSuccess = reader.ReadBoolean();
                            value.IsSuccess = isSuccess;
                            break;
                        }

                    case 3:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            string trace;
                            if ((trace = reader.ReadString()) != null)
                            {
                                value.Trace = trace;
                            }
                            break;
                        }

                    case 101:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // The eligibility payload is read into the current `Data`, so repeated
                            // field-101 records accumulate into one map rather than replacing it.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse readData = Read(value.Data, reader);
                            ProtoReader.EndSubItem(token, reader);
                            TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse data;
                            if ((data = readData) != null)
                            {
                                value.Data = data;
                            }
                            break;
                        }

                    default:
                        {
                            if (value == null)
                            {
                                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                                ProtoReader.NoteObject(value, reader);
                            }
                            // Skipping keeps unknown fields from stopping the loop. The wrapper
                            // still exists afterwards.
                            reader.SkipField();
                            break;
                        }

                }
            }
            // Ensures a non-null return even when the stream held no fields for this wrapper.
            if (value == null)
            {
                value = new TorneVik.Common.Response<TorneVik.Common.Subscriptions.TrialSubscriptionEligibilityResponse>();
                ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
    }
}

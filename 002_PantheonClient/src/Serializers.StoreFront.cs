/*
 * Converts the store-front data objects to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader. Each type has its own static Write and Read overloads inside the
 * partial Serializers type model; the Response wrapper has only a Write overload here. Write emits
 * each non-null member under a fixed field number and nests child objects by calling the matching
 * Write between StartSubItem and EndSubItem. Read loops over field headers, switches on the field
 * number and calls the matching Read inside the same sub-item bracket. Read creates its target on
 * the first field, merges into any instance passed in, appends list and dictionary elements, and
 * never returns null.
 */
#pragma warning disable 1591, 1573, 0612, 618

namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes Name as field 1, every listing as a repeated field 2 and every DisplayDetails
        /// entry as a repeated field 3. A member that is null adds no bytes, so an instance whose
        /// members are all null encodes as an empty message.
        /// </summary>
        private static void Write(global::TorneVik.Common.StoreFrontDto obj, global::ProtoBuf.ProtoWriter writer) {
            // Only the exact type is accepted: a subtype instance makes ThrowUnexpectedSubtype
            // throw before any byte is written, because this overload writes only this type's own
            // members.
            if(obj.GetType() != typeof(global::TorneVik.Common.StoreFrontDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StoreFrontDto), obj.GetType());
            string name = default(string);
            name = obj.Name;
            // A null Name writes nothing, so a reader merging into an existing object keeps that
            // object's current Name.
            if(name != null)
            {
                // The field header packs the number and wire type into one varint: (1 << 3) | 2 =
                // 0x0A, followed by the UTF-8 byte length and the bytes themselves.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto> listings = default(global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto>);
            listings = obj.Listings;
            // Both a null list and an empty list produce no field 2 at all. The reader therefore
            // cannot tell them apart and leaves the target's Listings as it already was.
            if(listings != null) {
                // Each element gets its own field 2 header, which is the unpacked repeated
                // encoding that the reader's do/while over TryReadFieldHeader consumes. A null
                // element reaches the nested overload's GetType check and throws.
                foreach(global::TorneVik.Common.StoreFrontStoreListingDto listing in listings) {
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-delimited block and EndSubItem closes it with
                    // the nested byte count. The two calls must pair exactly around the one nested
                    // Write.
                    token = global::ProtoBuf.ProtoWriter.StartSubItem(listing, writer);
                    Write(listing, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            global::System.Collections.Generic.Dictionary<string, string> displayDetails = default(global::System.Collections.Generic.Dictionary<string, string>);
            displayDetails = obj.DisplayDetails;
            if(displayDetails != null) {
                // Entries are written in the dictionary's enumeration order, one field 3 sub-item
                // per entry. The entry's contents come from the KeyValuePair<string, string>
                // overload of Write.
                foreach(global::System.Collections.Generic.KeyValuePair<string, string> detail in displayDetails) {
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(detail, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Merges wire data into obj, or into a new instance when obj is null. Fields 1 to 3 mirror
        /// the matching Write, and a field that is absent from the input leaves that member
        /// unchanged.
        /// </summary>
        private static global::TorneVik.Common.StoreFrontDto Read(global::TorneVik.Common.StoreFrontDto obj, global::ProtoBuf.ProtoReader reader) {
            int field = default(int);
            // ReadFieldHeader returns the field number of the next header, for example 2 for the
            // byte 0x12. It returns 0 at the end of the current sub-item or stream, which ends the
            // loop.
            while((field = reader.ReadFieldHeader()) > 0)
            switch(field) {
                case 1: {
                    // The target is created on the first field that arrives and registered with
                    // the reader through NoteObject before any of its members are read. Each case
                    // repeats this so that whichever field comes first creates the object.
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontDto created = new global::TorneVik.Common.StoreFrontDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string name = default(string);
                    name = reader.ReadString();
                    // Setting the value again on each occurrence means a repeated field 1
                    // overwrites the earlier one, so the last Name in the input wins.
                    if(name != null) {
                        obj.Name = name;
                    }
                }
                break;
                case 2: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontDto created = new global::TorneVik.Common.StoreFrontDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto> listings = default(global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto>);
                    // Reads the list the target already holds, so decoded listings are appended to
                    // it rather than replacing it.
                    listings = obj.Listings;
                    global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto> newListings = default(global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto>);
                    // newListings keeps the original reference so the code can tell afterwards
                    // whether the existing list was filled in place or a new list was made.
                    newListings = listings;
                    if(listings == null)
                        listings = new global::System.Collections.Generic.List<global::TorneVik.Common.StoreFrontStoreListingDto>();
                    int fieldNumber = default(int);
                    // Remembers which field is being read so that TryReadFieldHeader keeps looping
                    // only while the next header carries the same number. A different number ends
                    // the loop and goes back to the outer switch.
                    fieldNumber = reader.FieldNumber;
                    do {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::TorneVik.Common.StoreFrontStoreListingDto listing = null;
                        // Passes null so that every element decodes into a new instance; existing
                        // elements are never merged into.
                        listing = Read((global::TorneVik.Common.StoreFrontStoreListingDto)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // Appends the decoded listing. For example, an existing list of 2 items
                        // followed by 3 consecutive field 2 entries ends up with 5 items, with the
                        // old ones first.
                        listings.Add(listing);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    // When the existing list was reused, the references are equal and no setter
                    // call is needed. When Listings was null, the new list differs from the saved
                    // null reference and is assigned to the property.
                    newListings = (newListings == listings ? null : listings);
                    if(newListings != null) {
                        obj.Listings = newListings;
                    }
                }
                break;
                case 3: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontDto created = new global::TorneVik.Common.StoreFrontDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.Collections.Generic.Dictionary<string, string> details = default(global::System.Collections.Generic.Dictionary<string, string>);
                    // The same reuse-or-create pattern as the list, applied to DisplayDetails.
                    details = obj.DisplayDetails;
                    global::System.Collections.Generic.Dictionary<string, string> newDetails = default(global::System.Collections.Generic.Dictionary<string, string>);
                    newDetails = details;
                    if(details == null)
                        details = new global::System.Collections.Generic.Dictionary<string, string>();
                    int fieldNumber = default(int);
                    fieldNumber = reader.FieldNumber;
                    // Each entry is added through ICollection.Add, which Dictionary treats like
                    // Add(key, value). A key that is already present, whether from earlier input
                    // or from the existing dictionary, throws ArgumentException, and a null key
                    // throws ArgumentNullException.
                    do {
                        global::System.Collections.Generic.KeyValuePair<string, string> pair = default(global::System.Collections.Generic.KeyValuePair<string, string>);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The entry starts as a default pair and is filled by the
                        // KeyValuePair<string, string> overload of Read, which runs inside this
                        // entry's sub-item bracket.
                        pair = Read(pair, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)details).Add(pair);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    // Assigns DisplayDetails only when a new dictionary had to be created; a
                    // reused dictionary already holds the added entries.
                    newDetails = (newDetails == details ? null : details);
                    if(newDetails != null) {
                        obj.DisplayDetails = newDetails;
                    }
                }
                break;
                // Any field number not handled above is skipped according to its wire type, so
                // extra fields in the input are ignored. The target is still created.
                default: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontDto created = new global::TorneVik.Common.StoreFrontDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                break;
            }
            // An input with no fields at all, such as an empty sub-item, still yields a registered
            // empty instance, which is why this method never returns null.
            if(obj == null) {
                global::TorneVik.Common.StoreFrontDto created = new global::TorneVik.Common.StoreFrontDto();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes StoreFront as nested field 1, and StartDate and EndDate as fields 2 and 3. Each
        /// date is written only when the nullable holds a value.
        /// </summary>
        private static void Write(global::TorneVik.Common.StoreFrontMappingDto obj, global::ProtoBuf.ProtoWriter writer) {
            if(obj.GetType() != typeof(global::TorneVik.Common.StoreFrontMappingDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StoreFrontMappingDto), obj.GetType());
            // A StoreFront that is not null is written through the StoreFrontDto overload above,
            // inside a length-delimited block.
            global::TorneVik.Common.StoreFrontDto storeFront = default(global::TorneVik.Common.StoreFrontDto);
            storeFront = obj.StoreFront;
            if(storeFront != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(storeFront, writer);
                Write(storeFront, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // A single nullable local is reused for both dates; its value is taken before each
            // write.
            global::System.DateTime? date = default(global::System.DateTime?);
            date = obj.StartDate;
            if(date != null)
            {
                global::System.DateTime startDate = default(global::System.DateTime);
                startDate = date.Value;
                // The header declares the length-delimited wire type because
                // BclHelpers.WriteDateTime encodes the value as a nested message rather than a
                // single scalar. Case 2 of the matching Read decodes it with
                // BclHelpers.ReadDateTime.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(startDate, writer);
            }
            date = obj.EndDate;
            if(date != null)
            {
                global::System.DateTime endDate = default(global::System.DateTime);
                endDate = date.Value;
                // EndDate follows the same encoding as StartDate, under field 3.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.BclHelpers.WriteDateTime(endDate, writer);
            }
        }
        /// <summary>
        /// Merges a mapping from the reader, following the common Read pattern. The nested store
        /// front merges into the instance already held, and the dates are replaced.
        /// </summary>
        private static global::TorneVik.Common.StoreFrontMappingDto Read(global::TorneVik.Common.StoreFrontMappingDto obj, global::ProtoBuf.ProtoReader reader) {
            int field = default(int);
            while((field = reader.ReadFieldHeader()) > 0)
            switch(field) {
                case 1: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontMappingDto created = new global::TorneVik.Common.StoreFrontMappingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreFrontDto storeFront = default(global::TorneVik.Common.StoreFrontDto);
                    // Passes the existing StoreFront into the nested Read, so a field 1 that
                    // appears twice merges both blocks into one instance. A later Name overwrites
                    // the earlier one, and later listings are appended.
                    storeFront = obj.StoreFront;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    storeFront = Read(storeFront, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The nested Read always returns an instance, so this assigns either the same
                    // object that was passed in or a newly created one.
                    if(storeFront != null) {
                        obj.StoreFront = storeFront;
                    }
                }
                break;
                case 2: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontMappingDto created = new global::TorneVik.Common.StoreFrontMappingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.DateTime? startDate = default(global::System.DateTime?);
                    // A date field that is present always gives a nullable with a value; one that
                    // is absent leaves the property as it was. If the field repeats, the last
                    // value wins.
                    startDate = new global::System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                    obj.StartDate = startDate;
                }
                break;
                case 3: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontMappingDto created = new global::TorneVik.Common.StoreFrontMappingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.DateTime? endDate = default(global::System.DateTime?);
                    // EndDate follows the same rules as StartDate under field 3.
                    endDate = new global::System.DateTime?(global::ProtoBuf.BclHelpers.ReadDateTime(reader));
                    obj.EndDate = endDate;
                }
                break;
                default: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontMappingDto created = new global::TorneVik.Common.StoreFrontMappingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                break;
            }
            if(obj == null) {
                global::TorneVik.Common.StoreFrontMappingDto created = new global::TorneVik.Common.StoreFrontMappingDto();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes Name as field 1 and the nested SKU entry as field 2. Each is written only when it
        /// is not null.
        /// </summary>
        private static void Write(global::TorneVik.Common.StoreFrontStoreListingDto obj, global::ProtoBuf.ProtoWriter writer) {
            if(obj.GetType() != typeof(global::TorneVik.Common.StoreFrontStoreListingDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StoreFrontStoreListingDto), obj.GetType());
            string name = default(string);
            name = obj.Name;
            if(name != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            // StoreListing is written through the StoreListingSkuDto overload, which may in turn
            // nest further listings of its own type.
            global::TorneVik.Common.StoreListingSkuDto storeListing = default(global::TorneVik.Common.StoreListingSkuDto);
            storeListing = obj.StoreListing;
            if(storeListing != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(storeListing, writer);
                Write(storeListing, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Merges a listing entry from the reader. Name is replaced; StoreListing is merged into
        /// the instance the target already holds.
        /// </summary>
        private static global::TorneVik.Common.StoreFrontStoreListingDto Read(global::TorneVik.Common.StoreFrontStoreListingDto obj, global::ProtoBuf.ProtoReader reader) {
            int field = default(int);
            while((field = reader.ReadFieldHeader()) > 0)
            switch(field) {
                case 1: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontStoreListingDto created = new global::TorneVik.Common.StoreFrontStoreListingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string name = default(string);
                    // If field 1 appears more than once, the last string read is the one kept.
                    name = reader.ReadString();
                    if(name != null) {
                        obj.Name = name;
                    }
                }
                break;
                case 2: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontStoreListingDto created = new global::TorneVik.Common.StoreFrontStoreListingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreListingSkuDto storeListing = default(global::TorneVik.Common.StoreListingSkuDto);
                    // Starts from the target's current StoreListing, so its members that are
                    // missing from this block keep their values.
                    storeListing = obj.StoreListing;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    storeListing = Read(storeListing, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(storeListing != null) {
                        obj.StoreListing = storeListing;
                    }
                }
                break;
                // Skips field numbers other than 1 and 2 while still making sure the target
                // exists.
                default: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreFrontStoreListingDto created = new global::TorneVik.Common.StoreFrontStoreListingDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                break;
            }
            // Guarantees a non-null result even when the sub-item was empty.
            if(obj == null) {
                global::TorneVik.Common.StoreFrontStoreListingDto created = new global::TorneVik.Common.StoreFrontStoreListingDto();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes the SKU entry's members under fields 1 to 10. Strings, nested objects and the
        /// nullable limit are written only when present, and the two dictionaries are written as
        /// one sub-item per entry.
        /// </summary>
        private static void Write(global::TorneVik.Common.StoreListingSkuDto obj, global::ProtoBuf.ProtoWriter writer) {
            if(obj.GetType() != typeof(global::TorneVik.Common.StoreListingSkuDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StoreListingSkuDto), obj.GetType());
            string name = default(string);
            name = obj.Name;
            if(name != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            // IapSku is field 2, encoded like Name: a length-delimited UTF-8 string.
            string iapSku = default(string);
            iapSku = obj.IapSku;
            if(iapSku != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(iapSku, writer);
            }
            // Debit and Credit share the InventoryAdjustmentDto overload of Write, and are told
            // apart on the wire only by field numbers 3 and 4.
            global::TorneVik.Common.InventoryAdjustmentDto debit = default(global::TorneVik.Common.InventoryAdjustmentDto);
            debit = obj.Debit;
            if(debit != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(debit, writer);
                Write(debit, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::TorneVik.Common.InventoryAdjustmentDto credit = default(global::TorneVik.Common.InventoryAdjustmentDto);
            credit = obj.Credit;
            if(credit != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(credit, writer);
                Write(credit, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // PurchaseLimitPerCustomer is written only when it has a value, so a null limit and an
            // absent field decode the same way.
            int? purchaseLimit = default(int?);
            purchaseLimit = obj.PurchaseLimitPerCustomer;
            if(purchaseLimit != null)
            {
                int limit = default(int);
                limit = purchaseLimit.Value;
                // The varint field header is (5 << 3) | 0 = 0x28, so a limit of 3 encodes as 0x28
                // 0x03. Under the protobuf int32 rule, a negative limit takes a 10-byte varint.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(limit, writer);
            }
            // OriginalListing, FallbackListing and SecondaryListing are the same type, so each one
            // calls back into this method. The nesting depth of the written bytes follows the
            // depth of these references.
            global::TorneVik.Common.StoreListingSkuDto originalListing = default(global::TorneVik.Common.StoreListingSkuDto);
            originalListing = obj.OriginalListing;
            if(originalListing != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(originalListing, writer);
                Write(originalListing, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::TorneVik.Common.StoreListingSkuDto fallbackListing = default(global::TorneVik.Common.StoreListingSkuDto);
            fallbackListing = obj.FallbackListing;
            if(fallbackListing != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(fallbackListing, writer);
                Write(fallbackListing, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // DisplayDetails uses field 8, with one sub-item per entry written in enumeration
            // order, just as the store front uses field 3.
            global::System.Collections.Generic.Dictionary<string, string> displayDetails = default(global::System.Collections.Generic.Dictionary<string, string>);
            displayDetails = obj.DisplayDetails;
            if(displayDetails != null) {
                foreach(global::System.Collections.Generic.KeyValuePair<string, string> detail in displayDetails) {
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(detail, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // SecondaryListing is field 9; it is written after the details dictionary even though
            // it is another nested listing.
            global::TorneVik.Common.StoreListingSkuDto secondaryListing = default(global::TorneVik.Common.StoreListingSkuDto);
            secondaryListing = obj.SecondaryListing;
            if(secondaryListing != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(secondaryListing, writer);
                Write(secondaryListing, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // ExtraCredit entries pair a string key with an InventoryAdjustmentDto. They go to the
            // KeyValuePair<string, InventoryAdjustmentDto> overload of Write, one field 10
            // sub-item per entry.
            global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto> extraCredit = default(global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto>);
            extraCredit = obj.ExtraCredit;
            if(extraCredit != null) {
                foreach(global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.InventoryAdjustmentDto> entry in extraCredit) {
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(entry, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        /// <summary>
        /// Merges a SKU entry from the reader. Strings and the limit are replaced, nested objects
        /// merge into the instances already held, and dictionary entries are added to the existing
        /// dictionaries.
        /// </summary>
        private static global::TorneVik.Common.StoreListingSkuDto Read(global::TorneVik.Common.StoreListingSkuDto obj, global::ProtoBuf.ProtoReader reader) {
            int field = default(int);
            while((field = reader.ReadFieldHeader()) > 0)
            switch(field) {
                case 1: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string text = default(string);
                    // A repeated field 1 or 2 overwrites the earlier value, so the last string
                    // wins.
                    text = reader.ReadString();
                    if(text != null) {
                        obj.Name = text;
                    }
                }
                break;
                case 2: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string text = default(string);
                    text = reader.ReadString();
                    if(text != null) {
                        obj.IapSku = text;
                    }
                }
                break;
                case 3: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.InventoryAdjustmentDto adjustment = default(global::TorneVik.Common.InventoryAdjustmentDto);
                    // Merges into the existing Debit instead of replacing it, so Debit members
                    // missing from this block keep their current values.
                    adjustment = obj.Debit;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    adjustment = Read(adjustment, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(adjustment != null) {
                        obj.Debit = adjustment;
                    }
                }
                break;
                case 4: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.InventoryAdjustmentDto adjustment = default(global::TorneVik.Common.InventoryAdjustmentDto);
                    // Credit uses the same merge pattern as Debit under field 4; two adjustment
                    // blocks with the same number merge into one object.
                    adjustment = obj.Credit;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    adjustment = Read(adjustment, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(adjustment != null) {
                        obj.Credit = adjustment;
                    }
                }
                break;
                case 5: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int? purchaseLimit = default(int?);
                    // ReadInt32 decodes the varint, so 0x28 0x03 sets the limit to 3. An absent
                    // field 5 leaves the current value, including null, in place.
                    purchaseLimit = new int?(reader.ReadInt32());
                    obj.PurchaseLimitPerCustomer = purchaseLimit;
                }
                break;
                case 6: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreListingSkuDto listing = default(global::TorneVik.Common.StoreListingSkuDto);
                    // Recursion into this same Read merges into the existing OriginalListing, so
                    // nested listings are decoded depth first inside their own sub-item.
                    listing = obj.OriginalListing;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    listing = Read(listing, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(listing != null) {
                        obj.OriginalListing = listing;
                    }
                }
                break;
                case 7: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreListingSkuDto listing = default(global::TorneVik.Common.StoreListingSkuDto);
                    // FallbackListing follows the same merge-then-assign pattern under field 7.
                    listing = obj.FallbackListing;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    listing = Read(listing, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(listing != null) {
                        obj.FallbackListing = listing;
                    }
                }
                break;
                case 8: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.Collections.Generic.Dictionary<string, string> details = default(global::System.Collections.Generic.Dictionary<string, string>);
                    // The details dictionary is reused when present; otherwise a new one is
                    // created and assigned after the loop.
                    details = obj.DisplayDetails;
                    global::System.Collections.Generic.Dictionary<string, string> newDetails = default(global::System.Collections.Generic.Dictionary<string, string>);
                    newDetails = details;
                    if(details == null)
                        details = new global::System.Collections.Generic.Dictionary<string, string>();
                    int fieldNumber = default(int);
                    fieldNumber = reader.FieldNumber;
                    // Consecutive field 8 entries are read in this loop and added with
                    // ICollection.Add. A key that is already in the dictionary throws
                    // ArgumentException.
                    do {
                        global::System.Collections.Generic.KeyValuePair<string, string> pair = default(global::System.Collections.Generic.KeyValuePair<string, string>);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        pair = Read(pair, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)details).Add(pair);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    // A dictionary that was already assigned needs no setter call because it was
                    // filled in place.
                    newDetails = (newDetails == details ? null : details);
                    if(newDetails != null) {
                        obj.DisplayDetails = newDetails;
                    }
                }
                break;
                case 9: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreListingSkuDto listing = default(global::TorneVik.Common.StoreListingSkuDto);
                    // SecondaryListing follows the same merge pattern under field 9.
                    listing = obj.SecondaryListing;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    listing = Read(listing, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(listing != null) {
                        obj.SecondaryListing = listing;
                    }
                }
                break;
                case 10: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto> extraCredit = default(global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto>);
                    // ExtraCredit uses the reuse-or-create pattern, and each entry's value is
                    // decoded by the KeyValuePair<string, InventoryAdjustmentDto> overload of
                    // Read.
                    extraCredit = obj.ExtraCredit;
                    global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto> newExtraCredit = default(global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto>);
                    newExtraCredit = extraCredit;
                    if(extraCredit == null)
                        extraCredit = new global::System.Collections.Generic.Dictionary<string, global::TorneVik.Common.InventoryAdjustmentDto>();
                    int fieldNumber = default(int);
                    fieldNumber = reader.FieldNumber;
                    // Entries are added through ICollection.Add, so a key that repeats within the
                    // input or already exists in the dictionary throws ArgumentException.
                    do {
                        global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.InventoryAdjustmentDto> entry = default(global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.InventoryAdjustmentDto>);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        entry = Read(entry, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::TorneVik.Common.InventoryAdjustmentDto>>)extraCredit).Add(entry);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    // A new dictionary is assigned only when ExtraCredit was null before this
                    // field was read.
                    newExtraCredit = (newExtraCredit == extraCredit ? null : extraCredit);
                    if(newExtraCredit != null) {
                        obj.ExtraCredit = newExtraCredit;
                    }
                }
                break;
                // Unknown fields are skipped according to their wire type; the known fields run
                // from 1 to 10.
                default: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                break;
            }
            // An empty sub-item still gives a registered empty SKU entry, so callers that nest
            // listings always get an instance back.
            if(obj == null) {
                global::TorneVik.Common.StoreListingSkuDto created = new global::TorneVik.Common.StoreListingSkuDto();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes Store as nested field 1 and PurchaseCounts as nested field 2. Each is omitted
        /// when null, and their contents come from their own Write overloads.
        /// </summary>
        private static void Write(global::TorneVik.Common.StoreResponseDto obj, global::ProtoBuf.ProtoWriter writer) {
            if(obj.GetType() != typeof(global::TorneVik.Common.StoreResponseDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.StoreResponseDto), obj.GetType());
            global::TorneVik.Common.StoreDto store = default(global::TorneVik.Common.StoreDto);
            store = obj.Store;
            if(store != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(store, writer);
                Write(store, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::TorneVik.Common.PurchaseCountsDto purchaseCounts = default(global::TorneVik.Common.PurchaseCountsDto);
            purchaseCounts = obj.PurchaseCounts;
            if(purchaseCounts != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(purchaseCounts, writer);
                Write(purchaseCounts, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Merges a store response from the reader, passing the existing Store and PurchaseCounts
        /// into their overloads so that both merge in place.
        /// </summary>
        private static global::TorneVik.Common.StoreResponseDto Read(global::TorneVik.Common.StoreResponseDto obj, global::ProtoBuf.ProtoReader reader) {
            int field = default(int);
            while((field = reader.ReadFieldHeader()) > 0)
            switch(field) {
                case 1: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreResponseDto created = new global::TorneVik.Common.StoreResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.StoreDto store = default(global::TorneVik.Common.StoreDto);
                    store = obj.Store;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The nested Read receives the current Store, so repeated field 1 blocks merge
                    // into one instance.
                    store = Read(store, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(store != null) {
                        obj.Store = store;
                    }
                }
                break;
                case 2: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreResponseDto created = new global::TorneVik.Common.StoreResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    global::TorneVik.Common.PurchaseCountsDto purchaseCounts = default(global::TorneVik.Common.PurchaseCountsDto);
                    purchaseCounts = obj.PurchaseCounts;
                    global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // PurchaseCounts merges the same way under field 2.
                    purchaseCounts = Read(purchaseCounts, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(purchaseCounts != null) {
                        obj.PurchaseCounts = purchaseCounts;
                    }
                }
                break;
                // Field numbers other than 1 and 2 are skipped.
                default: {
                    if(obj == null) {
                        global::TorneVik.Common.StoreResponseDto created = new global::TorneVik.Common.StoreResponseDto();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                }
                break;
            }
            // The result is non-null even when the input has no fields.
            if(obj == null) {
                global::TorneVik.Common.StoreResponseDto created = new global::TorneVik.Common.StoreResponseDto();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            return obj;
        }
        /// <summary>
        /// Writes the response wrapper for a store payload: Error as field 1, IsSuccess as field 2,
        /// Trace as field 3 and the payload as field 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.StoreResponseDto> obj, global::ProtoBuf.ProtoWriter writer) {
            if(obj.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.StoreResponseDto>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.StoreResponseDto>), obj.GetType());
            global::TorneVik.Common.Error error = default(global::TorneVik.Common.Error);
            error = obj.Error;
            // An Error that is not null is written through its own overload as a length-delimited
            // block.
            if(error != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // IsSuccess is written even when false, so every encoded response holds at least the
            // two bytes 0x10 0x00 (false) or 0x10 0x01 (true).
            bool isSuccess = default(bool);
            isSuccess = obj.IsSuccess;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = default(string);
            trace = obj.Trace;
            // Trace is omitted when null, like the other strings in this model.
            if(trace != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
            }
            global::TorneVik.Common.StoreResponseDto data = default(global::TorneVik.Common.StoreResponseDto);
            data = obj.Data;
            if(data != null)
            {
                global::ProtoBuf.SubItemToken token = default(global::ProtoBuf.SubItemToken);
                // Field 101 needs a two-byte header: (101 << 3) | 2 = 810, encoded as the varint
                // 0xAA 0x06, followed by the length of the nested StoreResponseDto.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
#pragma warning restore 1591, 1573, 0612, 618

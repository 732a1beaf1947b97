/*
 * Converts several message types to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter: a response wrapper around a buddy-list payload, device user
 * records, friend records and friend-list requests. Each Read method loops over field headers
 * until the current message ends. It creates the target object on the first field it meets,
 * dispatches on the field number, and skips numbers it does not know. Each Write method emits
 * fields in ascending number order and hands nested messages and dictionary entries to other Read
 * and Write overloads of this partial class, wrapped in sub-item tokens. Reads and writes must use
 * the same field numbers and wire types for data to round-trip.
 */
using TorneVik.Common;

namespace Pantheon.Client
{
    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a response wrapper from the reader, or builds a new one when obj is null. Fields 1
        /// to 3 carry the error, success flag and trace, and field 101 carries the buddy-list
        /// payload. Fields may arrive in any order, and a field that repeats overwrites the earlier
        /// scalar value. The result is never null.
        /// </summary>
        static TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse> Read(TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse> obj, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero once the current message or sub-item has no more
            // fields, which ends the loop. An empty message therefore exits at once.
            while((num = source.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken token;
                switch(num)
                {
                case 1:
                    // The object is created only when a field actually arrives and is registered
                    // with the reader through NoteObject. Every case, the skip path and the tail
                    // of the method repeat this check, so the instance exists no matter which
                    // field comes first.
                    if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // The current Error is passed into the nested Read, so a second occurrence
                        // of field 1 merges into the existing instance instead of replacing it.
                        // StartSubItem and EndSubItem bound the nested read to that sub-message's
                        // length.
                        TorneVik.Common.Error val = obj.Error;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        TorneVik.Common.Error tmp = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        TorneVik.Common.Error prop = tmp;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        // Only a non-null result replaces the property, so an existing value is
                        // never cleared by this step.
                        if(prop != null) obj.Error = prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                case 2:
                    if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // A boolean is stored as it is read; if field 2 appears twice, the last
                        // value wins.
                        bool val = source.ReadBoolean();
                        obj.IsSuccess = val;
                    }
                    continue;
                case 3:
                    if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        // A null string leaves any existing Trace untouched, and an empty string
                        // is stored as empty.
                        if(val != null) obj.Trace = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 101:
                    if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // The payload is read the same way as the error: the existing Data, if
                        // any, is the merge target for the nested read.
                        TorneVik.Common.BuddyListItemsResponse val = obj.Data;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        TorneVik.Common.BuddyListItemsResponse tmp = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        TorneVik.Common.BuddyListItemsResponse prop = tmp;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(prop != null) obj.Data = prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                }
                // Any field number without a case, for example 4 or 100, ends up here and is
                // skipped whole. Fields this code does not know therefore do not break reading,
                // and the object is still created when such a field is the only one present.
                if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                source.SkipField();
            }
            // This covers a message with no fields at all, so callers always receive an instance
            // with default property values.
            if(obj == null) {obj = new TorneVik.Common.Response<TorneVik.Common.BuddyListItemsResponse>(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
            return obj;
        }

        /// <summary>
        /// Writes every DeviceUserDto field in field-number order. Value-type fields are written
        /// unconditionally, while reference and nullable fields are written only when present. A
        /// null obj throws NullReferenceException at the GetType call.
        /// </summary>
        static void Write(TorneVik.Common.DeviceUserDto obj, ProtoBuf.ProtoWriter dest)
        {            
            // Only the exact type is accepted; an instance of a subclass is rejected through
            // ThrowUnexpectedSubtype before any bytes are written.
            if(obj.GetType() != typeof(TorneVik.Common.DeviceUserDto)) {ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.DeviceUserDto), obj.GetType());}                            
            {
                // Id is always written, even when it is 0, because int has no "absent" state here.
                int val = obj.Id;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
            {
                string val = obj.Name;
                // A null Name omits field 2 entirely, while an empty string is still written as a
                // zero-length field. Reading back therefore keeps the difference only as far as
                // the reader's null check allows.
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = obj.DisplayName;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                TorneVik.Common.UserPicture val = obj.UserPicture;
                if (val != null)
                {
                    // UserPicture is written as a length-delimited sub-message: StartSubItem
                    // reserves the length prefix, the nested Write fills it, and EndSubItem
                    // completes it. Both token calls must wrap the nested write.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // The enum is widened to int for the varint. The matching Read narrows it through
                // a checked sbyte cast, so only values from -128 to 127 round-trip.
                TorneVik.Common.PlayerType val = obj.PlayerType;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32((int) val, dest);
            }
            {
                // Created is written only when it has a value. BclHelpers encodes a DateTime as
                // its own sub-message, which is why the header uses WireType.String.
                System.DateTime? val = obj.Created;
                if(val != null)
                {
                    System.DateTime tmp = val.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                    ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
                }
            }
            {
                string val = obj.Email;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // The three boolean flags in fields 102 to 104 are always written, false included.
                bool val = obj.ShowAds;
                ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            {
                bool val = obj.IsGuest;
                ProtoBuf.ProtoWriter.WriteFieldHeader(103, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            {
                bool val = obj.IsNameAutoGenerated;
                ProtoBuf.ProtoWriter.WriteFieldHeader(104, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            {
                string val = obj.GameCenterUserId;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(105, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // SecretKey follows the same rule as the other strings: omitted when null, written
                // as-is otherwise.
                string val = obj.SecretKey;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(106, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                System.DateTime? val = obj.FirstLoginDate;
                if(val != null)
                {
                    System.DateTime tmp = val.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(108, ProtoBuf.WireType.String, dest);
                    ProtoBuf.BclHelpers.WriteDateTime(tmp, dest);
                }
            }
            {
                // Each dictionary entry becomes a separate occurrence of field 109, written as a
                // nested key/value message through the KeyValuePair Write overload. A null or
                // empty dictionary writes nothing, so the reader cannot tell the two apart. Entry
                // order follows the dictionary's enumeration order.
                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> val = obj.SsoConnectionDate;
                if(val != null)
                {
                    System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime>.Enumerator en = val.GetEnumerator();
                    while(en.MoveNext())
                    {
                        var tmp = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(109, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                        Write(tmp, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            {
                // SsoId is written exactly like SsoConnectionDate, under field 110.
                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> val = obj.SsoId;
                if(val != null)
                {
                    System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string>.Enumerator en = val.GetEnumerator();
                    while(en.MoveNext())
                    {
                        var tmp = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(110, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                        Write(tmp, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
        }
            
        /// <summary>
        /// Fills a DeviceUserDto from the reader, or builds one when obj is null, and always
        /// returns an instance. Field numbers match the Write overload above. A field number such
        /// as 107, which has no case, is skipped like any other unknown field.
        /// </summary>
        static TorneVik.Common.DeviceUserDto Read(TorneVik.Common.DeviceUserDto obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                case 1:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        int val = source.ReadInt32();
                        obj.Id = val;
                    }
                    continue;
                case 2:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.Name = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 3:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.DisplayName = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 4:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        TorneVik.Common.UserPicture val = obj.UserPicture;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        TorneVik.Common.UserPicture tmp = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        TorneVik.Common.UserPicture prop = tmp;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(prop != null) obj.UserPicture = prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                case 5:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // The checked sbyte cast throws OverflowException for values outside -128
                        // to 127. For example, a wire value of 200 fails here instead of being
                        // stored as an enum value.
                        TorneVik.Common.PlayerType val = (TorneVik.Common.PlayerType) checked((sbyte) source.ReadInt32());
                        obj.PlayerType = val;
                    }
                    continue;
                case 6:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // ReadDateTime yields a plain DateTime, so a present field 6 always sets
                        // Created to a value. An absent field leaves Created as it was.
                        System.DateTime? val = ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.Created = val;
                    }
                    continue;
                case 101:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.Email = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 102:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        bool val = source.ReadBoolean();
                        obj.ShowAds = val;
                    }
                    continue;
                case 103:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        bool val = source.ReadBoolean();
                        obj.IsGuest = val;
                    }
                    continue;
                case 104:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        bool val = source.ReadBoolean();
                        obj.IsNameAutoGenerated = val;
                    }
                    continue;
                case 105:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.GameCenterUserId = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 106:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        // A null string leaves the existing SecretKey in place, just as for the
                        // other string fields.
                        if(val != null) obj.SecretKey = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 108:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        System.DateTime? val = ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.FirstLoginDate = val;
                    }
                    continue;
                case 109:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // An existing dictionary is filled in place; __val_prop keeps the original
                        // reference so the code can tell afterwards whether a new dictionary had
                        // to be created.
                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> val = obj.SsoConnectionDate;
                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> __val_prop = val;
                        if (val == null) val = new System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime>();
                        {
                            // The field number of the first entry is remembered so the do-while
                            // can keep reading consecutive entries with the same number in one
                            // pass.
                            int tmpFld = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> __tmp = val;
                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> __val_item = new System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime>();
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> olditm = Read(__val_item, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                // Dictionary.Add throws ArgumentException when a key is already
                                // present. A stream that repeats a key fails here, including a key
                                // repeated in a later, non-adjacent run of field 109, because that
                                // run adds to the same dictionary.
                                __tmp.Add(olditm.Key, olditm.Value);
                            } while(source.TryReadFieldHeader(tmpFld));
                        }
                        // When SsoConnectionDate started as null, __val_prop is null and val is
                        // the new dictionary, so __val_prop becomes val and is assigned. When it
                        // started non-null, both refer to the same object, __val_prop becomes null
                        // and no assignment is needed, because the entries were already added in
                        // place.
                        __val_prop = __val_prop == val ? null : val;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(__val_prop != null) obj.SsoConnectionDate = __val_prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                case 110:
                    if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // Field 110 uses the same reuse-or-create pattern as field 109, with
                        // string values instead of DateTime.
                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> val = obj.SsoId;
                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> __val_prop = val;
                        if (val == null) val = new System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string>();
                        {
                            int tmpFld = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> __tmp = val;
                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> __val_item = new System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string>();
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> olditm = Read(__val_item, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                __tmp.Add(olditm.Key, olditm.Value);
                            } while(source.TryReadFieldHeader(tmpFld));
                        }
                        // The same reference comparison decides whether the new SsoId dictionary
                        // must be assigned back to the object.
                        __val_prop = __val_prop == val ? null : val;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(__val_prop != null) obj.SsoId = __val_prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                }
                if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                // Unknown fields are skipped so their bytes do not corrupt the reads that follow.
                source.SkipField();
            }
            // A message with no fields still yields a DeviceUserDto with default values, never
            // null.
            if(obj == null) {obj = new TorneVik.Common.DeviceUserDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
            return obj;
        }

        /// <summary>
        /// Writes a FriendDto in field-number order, and rejects subclasses in the same way as the
        /// other Write overloads. The long and DateTime fields and HasDevice are always written.
        /// Strings, nullable ints and nested messages are written only when present.
        /// </summary>
        static void Write(TorneVik.Common.FriendDto obj, ProtoBuf.ProtoWriter dest)
        {            
            if(obj.GetType() != typeof(TorneVik.Common.FriendDto)) {ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.FriendDto), obj.GetType());}                            
            {
                // FacebookUid is written as an int64 varint and is always included, even when 0.
                long val = obj.FacebookUid;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
            {
                string val = obj.FacebookName;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // UserId is written only when it has a value, so a null UserId is absent from the
                // stream and reads back as null.
                int? val = obj.UserId;
                if(val != null)
                {
                    int tmp = val.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                string val = obj.Name;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // AddedDate and LastActiveDate are non-nullable, so both date sub-messages are
                // always present, even for default(DateTime).
                System.DateTime val = obj.AddedDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.BclHelpers.WriteDateTime(val, dest);
            }
            {
                System.DateTime val = obj.LastActiveDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.BclHelpers.WriteDateTime(val, dest);
            }
            {
                bool val = obj.HasDevice;
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
            {
                string val = obj.PictureUrlLarge;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // Level follows the nullable rule used for UserId under field 9.
                int? val = obj.Level;
                if(val != null)
                {
                    int tmp = val.GetValueOrDefault();
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // EquippedVanityItems is omitted when null; otherwise it goes out as a
                // length-delimited sub-message through its own Write overload.
                TorneVik.Common.EquippedVanityItems val = obj.EquippedVanityItems;
                if (val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                string val = obj.DisplayName;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // Presence is nested in the same way as EquippedVanityItems, under field 12.
                TorneVik.Common.Presence.PresenceDto val = obj.Presence;
                if (val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
            
        /// <summary>
        /// Fills a FriendDto from the reader, or builds one when obj is null, and always returns an
        /// instance. Fields match the Write overload above and may appear in any order. Field
        /// numbers with no case are skipped.
        /// </summary>
        static TorneVik.Common.FriendDto Read(TorneVik.Common.FriendDto obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                case 1:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        long val = source.ReadInt64();
                        obj.FacebookUid = val;
                    }
                    continue;
                case 2:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.FacebookName = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 3:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // A present field 3 always produces a non-null UserId, because the int
                        // read is wrapped into the nullable; only an absent field leaves it
                        // unchanged.
                        int? val = source.ReadInt32();
                        obj.UserId = val;
                    }
                    continue;
                case 4:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.Name = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 5:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // A DateTime field can only be set here, never cleared, so an absent field
                        // 5 keeps whatever AddedDate held before.
                        System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.AddedDate = val;
                    }
                    continue;
                case 6:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        System.DateTime val = ProtoBuf.BclHelpers.ReadDateTime(source);
                        obj.LastActiveDate = val;
                    }
                    continue;
                case 7:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        bool val = source.ReadBoolean();
                        obj.HasDevice = val;
                    }
                    continue;
                case 8:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.PictureUrlLarge = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 9:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // Level is read like UserId: presence on the wire means a value.
                        int? val = source.ReadInt32();
                        obj.Level = val;
                    }
                    continue;
                case 10:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // The existing EquippedVanityItems, if any, is the merge target, so
                        // repeated field 10 occurrences combine into one instance.
                        TorneVik.Common.EquippedVanityItems val = obj.EquippedVanityItems;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        TorneVik.Common.EquippedVanityItems tmp = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        TorneVik.Common.EquippedVanityItems prop = tmp;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(prop != null) obj.EquippedVanityItems = prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                case 11:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        if(val != null) obj.DisplayName = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 12:
                    if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        // Presence is merged the same way, and a null result never clears the
                        // property.
                        TorneVik.Common.Presence.PresenceDto val = obj.Presence;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        TorneVik.Common.Presence.PresenceDto tmp = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        TorneVik.Common.Presence.PresenceDto prop = tmp;
                        #pragma warning disable IDE0075 // Simplify conditional expression
                        if(prop != null) obj.Presence = prop;
                        #pragma warning restore IDE0075 // Simplify conditional expression
                    }
                    continue;
                }
                // The object is created before skipping, so a message that holds only unknown
                // fields still yields an instance.
                if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                source.SkipField();
            }
            if(obj == null) {obj = new TorneVik.Common.FriendDto(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
            return obj;
        }

        /// <summary>
        /// Writes a FriendListRequest. The access token is omitted when null, and the boolean flag
        /// is always written. Subclasses are rejected before any output.
        /// </summary>
        static void Write(TorneVik.Common.FriendListRequest obj, ProtoBuf.ProtoWriter dest)
        {            
            if(obj.GetType() != typeof(TorneVik.Common.FriendListRequest)) {ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.FriendListRequest), obj.GetType());}                            
            {
                string val = obj.FacebookAccessToken;
                if(val != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // IncludeInvitableFriends is written even when false, so the reader always
                // receives an explicit value for field 2.
                bool val = obj.IncludeInvitableFriends;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
        }
            
        /// <summary>
        /// Fills a FriendListRequest from the reader, or builds one when obj is null. Fields 1 and
        /// 2 are handled, any other number is skipped, and the last occurrence of a repeated field
        /// wins.
        /// </summary>
        static TorneVik.Common.FriendListRequest Read(TorneVik.Common.FriendListRequest obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                case 1:
                    if(obj == null) {obj = new TorneVik.Common.FriendListRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        string val = source.ReadString();
                        #pragma warning disable IDE0030 // Use coalesce expression
                        // A null token read from the stream leaves the existing
                        // FacebookAccessToken unchanged.
                        if(val != null) obj.FacebookAccessToken = val;
                        #pragma warning restore IDE0030 // Use coalesce expression
                    }
                    continue;
                case 2:
                    if(obj == null) {obj = new TorneVik.Common.FriendListRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                    {
                        bool val = source.ReadBoolean();
                        obj.IncludeInvitableFriends = val;
                    }
                    continue;
                }
                if(obj == null) {obj = new TorneVik.Common.FriendListRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
                source.SkipField();
            }
            // An empty message still returns a new FriendListRequest with default values, so
            // callers never receive null.
            if(obj == null) {obj = new TorneVik.Common.FriendListRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source);}
            return obj;
        }
    }
}

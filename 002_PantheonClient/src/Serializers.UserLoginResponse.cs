/*
 * Converts login responses, their generic response envelope and batched HTTP request descriptions
 * to and from the protobuf wire format through protobuf-net's ProtoWriter and ProtoReader. Each
 * Write method emits a type's members in ascending field-number order. It skips null references
 * and empty nullables, and nests child objects as length-delimited sub-messages by calling the
 * matching Write overload between StartSubItem and EndSubItem. Each Read method loops over field
 * headers until the reader reports zero, creates its target on demand, dispatches on the field
 * number, skips numbers it does not handle and returns a non-null object. The envelope methods
 * hand their Data field to the UserLoginResponse methods, which hand pictures, incentives, errors
 * and dictionary entries to other overloads of this class, so each writer and its reader must
 * agree on every field number and wire type.
 */
namespace Pantheon.Client
{
    using System.Collections.Generic;

    public sealed partial class Serializers : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the members of one UserLoginResponse into a frame the caller has already opened,
        /// either the top-level message or a sub-item started by the envelope writer, so no length
        /// prefix is written here. Value-type members (Id, PlayerType and the three flags) are
        /// always written, even when zero or false. Reference and nullable members are written only
        /// when present. The field numbers used are 1 to 6, then 101 to 106 and 108 to 110, then
        /// 201 and 202.
        /// </summary>
        private static void Write(TorneVik.Common.UserLoginResponse instance, ProtoBuf.ProtoWriter protoWriter)
        {
            // Only the exact UserLoginResponse type is accepted. An instance of a derived type
            // would otherwise be written with just the members listed here, so
            // ThrowUnexpectedSubtype stops before any byte is emitted and the output stays empty
            // rather than partial.
            if ((instance.GetType() != (object)typeof(TorneVik.Common.UserLoginResponse))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.UserLoginResponse), instance.GetType()); }
            // Id goes out as a plain int32 varint at field 1 with no default check, so an Id of 0
            // still costs a header and a value byte. As protobuf requires for int32, a negative Id
            // is sign-extended and takes ten bytes.
            int num = instance.Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteInt32(num, protoWriter);
            // A null Name emits nothing, so the reader keeps whatever Name its object already has.
            // An empty string is not null and is written as a header followed by a zero length.
            string str = instance.Name;
            if ((str == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(str, protoWriter);
            }
            // DisplayName follows the same null rule at field 3. Only a reference that is present
            // produces a header and a length-prefixed string.
            string num2 = instance.DisplayName;
            if ((num2 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(num2, protoWriter);
            }
            // UserPicture is nested as a length-delimited sub-message. StartSubItem opens the
            // frame, the UserPicture overload of Write fills it, and EndSubItem closes it and
            // fixes its length. The three calls must stay in this order and balanced, or every
            // later field would be framed wrongly.
            TorneVik.Common.UserPicture num3 = instance.UserPicture;
            // One token variable serves all the nested writes in this method. This works only
            // because each token is consumed by its EndSubItem before the next StartSubItem reuses
            // the variable.
            ProtoBuf.SubItemToken subItemToken;
            if ((num3 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, protoWriter);
                subItemToken = ProtoBuf.ProtoWriter.StartSubItem(num3, protoWriter);
                Write(num3, protoWriter);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
            }
            // The enum travels as its int value in a varint. The reader narrows it back through a
            // checked sbyte cast, so a PlayerType outside -128..127 is written here without
            // complaint but makes the read fail.
            TorneVik.Common.PlayerType num4 = instance.PlayerType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteInt32(((int)(num4)), protoWriter);
            // Created is written only when the nullable holds a value, so GetValueOrDefault here
            // always returns the real DateTime. BclHelpers.WriteDateTime encodes the date as its
            // own nested message, which is why the header uses WireType.String rather than a
            // varint or fixed type.
            System.Nullable<System.DateTime> nullable = instance.Created;
            if (((nullable == null) == false))
            {
                System.DateTime num5 = nullable.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.BclHelpers.WriteDateTime(num5, protoWriter);
            }
            // Email at field 101 follows the null-skip rule. Because its field number is above 15,
            // its tag, (101 << 3) | 2 = 810, needs two varint bytes.
            string num6 = instance.Email;
            if ((num6 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(num6, protoWriter);
            }
            // ShowAds, IsGuest and IsNameAutoGenerated are always written, so false is sent
            // explicitly. For field 102 the tag is (102 << 3) | 0 = 816, which takes two varint
            // bytes, so each of these flags costs three bytes even when false.
            bool num7 = instance.ShowAds;
            ProtoBuf.ProtoWriter.WriteFieldHeader(102, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteBoolean(num7, protoWriter);
            bool isGuest = instance.IsGuest;
            ProtoBuf.ProtoWriter.WriteFieldHeader(103, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteBoolean(isGuest, protoWriter);
            bool isNameAutoGenerated = instance.IsNameAutoGenerated;
            ProtoBuf.ProtoWriter.WriteFieldHeader(104, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteBoolean(isNameAutoGenerated, protoWriter);
            // GameCenterUserId at field 105 is written only when non-null. Otherwise it is simply
            // absent from the message.
            string str2 = instance.GameCenterUserId;
            if ((str2 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(105, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(str2, protoWriter);
            }
            // SecretKey at field 106 follows the same rule as the other strings: no header is
            // written for a null value, and an empty string is written with length zero.
            string str3 = instance.SecretKey;
            if ((str3 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(106, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(str3, protoWriter);
            }
            // The nullable local from Created is reused here, because its earlier value is no
            // longer needed. FirstLoginDate at field 108 uses the same presence test and the same
            // nested DateTime encoding as Created.
            nullable = instance.FirstLoginDate;
            if (((nullable == null) == false))
            {
                System.DateTime num8 = nullable.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(108, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.BclHelpers.WriteDateTime(num8, protoWriter);
            }
            // The dictionary is written as a repeated map field. Each entry becomes its own
            // field-109 sub-message, whose contents come from the KeyValuePair overload of Write.
            // Null and empty dictionaries both write nothing, so a reader cannot tell them apart.
            // Entries appear in the dictionary's own enumeration order.
            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> d = instance.SsoConnectionDate;
            if ((d == null))
            {
            }
            else
            {
                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime>.Enumerator enumerator2;
                enumerator2 = d.GetEnumerator();
                // The enumerator is disposed in finally so that it is released even when a nested
                // write throws partway through the entries.
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> num9 = enumerator2.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(109, ProtoBuf.WireType.String, protoWriter);
                        // A KeyValuePair is a value type, so no object reference is handed to
                        // StartSubItem; the frame is opened without tying it to an instance.
                        subItemToken = ProtoBuf.ProtoWriter.StartSubItem(null, protoWriter);
                        Write(num9, protoWriter);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
                    }
                }
                finally
                {
                    ((System.IDisposable)enumerator2).Dispose();
                }
            }
            // SsoId uses the same per-entry layout as SsoConnectionDate, but at field 110 and
            // through the string-valued KeyValuePair overload of Write.
            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> d2 = instance.SsoId;
            if ((d2 == null))
            {
            }
            else
            {
                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string>.Enumerator enumerator3;
                enumerator3 = d2.GetEnumerator();
                try
                {
                    while (enumerator3.MoveNext())
                    {
                        System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> num10 = enumerator3.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(110, ProtoBuf.WireType.String, protoWriter);
                        subItemToken = ProtoBuf.ProtoWriter.StartSubItem(null, protoWriter);
                        Write(num10, protoWriter);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
                    }
                }
                finally
                {
                    ((System.IDisposable)enumerator3).Dispose();
                }
            }
            // A null FirstLoginForGame omits field 201, while false is written explicitly. That
            // gives three distinct states on the wire: absent, 0 and 1. The reader keeps them
            // apart.
            System.Nullable<bool> firstLoginForGame = instance.FirstLoginForGame;
            if (((firstLoginForGame == null) == false))
            {
                bool firstLoginForGame0 = firstLoginForGame.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(201, ProtoBuf.WireType.Variant, protoWriter);
                ProtoBuf.ProtoWriter.WriteBoolean(firstLoginForGame0, protoWriter);
            }
            // FacebookConnectIncentives is nested at field 202 with the same start, write, end
            // sequence as UserPicture. A null value leaves the field out entirely.
            TorneVik.Common.InventoryAdjustmentDto facebookConnectIncentives = instance.FacebookConnectIncentives;
            if ((facebookConnectIncentives == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(202, ProtoBuf.WireType.String, protoWriter);
                subItemToken = ProtoBuf.ProtoWriter.StartSubItem(facebookConnectIncentives, protoWriter);
                Write(facebookConnectIncentives, protoWriter);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
            }
        }

        /// <summary>
        /// Reads a UserLoginResponse from the current frame. It merges into the given instance when
        /// one is supplied and creates a new one otherwise. ReadFieldHeader returns 0 at the end of
        /// the enclosing message or sub-item, which ends the loop. Each branch, including the one
        /// for unhandled numbers, makes sure the object exists before using it, and the block after
        /// the loop covers a frame with no fields, so the method never returns null. When a scalar
        /// field repeats, the last occurrence wins.
        /// </summary>
        private static TorneVik.Common.UserLoginResponse Read(TorneVik.Common.UserLoginResponse instance, ProtoBuf.ProtoReader protoReader)
        {
            int num;
            // A header of 0 means the frame is exhausted. Any positive value is a field number
            // whose wire type the reader has already recorded for the typed read that follows.
            while (((num = protoReader.ReadFieldHeader()) > 0))
            {
                if ((num == 1))
                {
                    // The object is created lazily. NoteObject registers it with the reader before
                    // any member is filled in. The same create-and-register block is repeated in
                    // every branch, so whichever field comes first creates the object.
                    if ((instance == null))
                    {
                        TorneVik.Common.UserLoginResponse result0 = new TorneVik.Common.UserLoginResponse();
                        ProtoBuf.ProtoReader.NoteObject(result0, protoReader);
                        instance = result0;
                    }
                    // ReadInt32 decodes the varint written by WriteInt32. A second field 1 later
                    // in the stream overwrites the first value.
                    int num0 = protoReader.ReadInt32();
                    instance.Id = num0;
                 continue;
                }
                else
                {
                    if ((num == 2))
                    {
                        if ((instance == null))
                        {
                            TorneVik.Common.UserLoginResponse result1 = new TorneVik.Common.UserLoginResponse();
                            ProtoBuf.ProtoReader.NoteObject(result1, protoReader);
                            instance = result1;
                        }
                        // The setter runs only with a non-null string. If no string comes back,
                        // the object's existing Name is left as it is.
                        string result2 = protoReader.ReadString();
                        if ((result2 == null))
                        {
                        }
                        else
                        {
                            instance.Name = result2;
                        }
                     continue;
                    }
                    else
                    {
                        if ((num == 3))
                        {
                            if ((instance == null))
                            {
                                TorneVik.Common.UserLoginResponse result3 = new TorneVik.Common.UserLoginResponse();
                                ProtoBuf.ProtoReader.NoteObject(result3, protoReader);
                                instance = result3;
                            }
                            // DisplayName uses the same conditional assignment as Name.
                            string result4 = protoReader.ReadString();
                            if ((result4 == null))
                            {
                            }
                            else
                            {
                                instance.DisplayName = result4;
                            }
                         continue;
                        }
                        else
                        {
                            if ((num == 4))
                            {
                                if ((instance == null))
                                {
                                    TorneVik.Common.UserLoginResponse result5 = new TorneVik.Common.UserLoginResponse();
                                    ProtoBuf.ProtoReader.NoteObject(result5, protoReader);
                                    instance = result5;
                                }
                                // The current UserPicture is passed into Read so that a repeated
                                // field 4 merges into the object built by the earlier occurrence
                                // instead of replacing it, which is how protobuf treats repeated
                                // embedded messages.
                                TorneVik.Common.UserPicture userPicture;
                                userPicture = instance.UserPicture;
                                ProtoBuf.SubItemToken subItemToken0;
                                // StartSubItem confines the nested Read to this field's length
                                // prefix, so that Read stops at the end of the picture. EndSubItem
                                // then returns the reader to the outer frame.
                                subItemToken0 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                                TorneVik.Common.UserPicture result6;
                                result6 = Read(userPicture, protoReader);
                                ProtoBuf.ProtoReader.EndSubItem(subItemToken0, protoReader);
                                TorneVik.Common.UserPicture result7;
                                result7 = result6;
                                // The property is assigned only when the nested Read returns an
                                // object. On a merge this re-sets the same reference that was read
                                // from the property above.
                                if ((result7 == null))
                                {
                                }
                                else
                                {
                                    instance.UserPicture = result7;
                                }
                             continue;
                            }
                            else
                            {
                                if ((num == 5))
                                {
                                    if ((instance == null))
                                    {
                                        TorneVik.Common.UserLoginResponse result8 = new TorneVik.Common.UserLoginResponse();
                                        ProtoBuf.ProtoReader.NoteObject(result8, protoReader);
                                        instance = result8;
                                    }
                                    TorneVik.Common.PlayerType result9;
                                    // The checked sbyte cast bounds PlayerType. For example, a
                                    // wire value of 5 becomes PlayerType 5, but 200 or -129 throws
                                    // OverflowException, which aborts the whole read and leaves
                                    // the response unusable.
                                    result9 = ((TorneVik.Common.PlayerType)(checked((sbyte)protoReader.ReadInt32())));
                                    instance.PlayerType = result9;
                                 continue;
                                }
                                else
                                {
                                    if ((num == 6))
                                    {
                                        if ((instance == null))
                                        {
                                            TorneVik.Common.UserLoginResponse result10 = new TorneVik.Common.UserLoginResponse();
                                            ProtoBuf.ProtoReader.NoteObject(result10, protoReader);
                                            instance = result10;
                                        }
                                        System.Nullable<System.DateTime> result11;
                                        // Wrapping the decoded DateTime in a Nullable means the
                                        // presence of field 6 always sets Created to a value. When
                                        // field 6 is missing, Created keeps whatever the object
                                        // already holds.
                                        result11 = new System.Nullable<System.DateTime>(ProtoBuf.BclHelpers.ReadDateTime(protoReader));
                                        instance.Created = result11;
                                     continue;
                                    }
                                    else
                                    {
                                        if ((num == 101))
                                        {
                                            if ((instance == null))
                                            {
                                                TorneVik.Common.UserLoginResponse result12 = new TorneVik.Common.UserLoginResponse();
                                                ProtoBuf.ProtoReader.NoteObject(result12, protoReader);
                                                instance = result12;
                                            }
                                            // Email is assigned only for a non-null string, as
                                            // with the other string fields.
                                            string result13 = protoReader.ReadString();
                                            if ((result13 == null))
                                            {
                                            }
                                            else
                                            {
                                                instance.Email = result13;
                                            }
                                         continue;
                                        }
                                        else
                                        {
                                            if ((num == 102))
                                            {
                                                if ((instance == null))
                                                {
                                                    TorneVik.Common.UserLoginResponse result14 = new TorneVik.Common.UserLoginResponse();
                                                    ProtoBuf.ProtoReader.NoteObject(result14, protoReader);
                                                    instance = result14;
                                                }
                                                bool result15;
                                                // The three flag fields decode the varints written
                                                // as WriteBoolean. Each occurrence replaces the
                                                // previous value of its property.
                                                result15 = protoReader.ReadBoolean();
                                                instance.ShowAds = result15;
                                             continue;
                                            }
                                            else
                                            {
                                                if ((num == 103))
                                                {
                                                    if ((instance == null))
                                                    {
                                                        TorneVik.Common.UserLoginResponse result16 = new TorneVik.Common.UserLoginResponse();
                                                        ProtoBuf.ProtoReader.NoteObject(result16, protoReader);
                                                        instance = result16;
                                                    }
                                                    bool result17;
                                                    result17 = protoReader.ReadBoolean();
                                                    instance.IsGuest = result17;
                                                 continue;
                                                }
                                                else
                                                {
                                                    if ((num == 104))
                                                    {
                                                        if ((instance == null))
                                                        {
                                                            TorneVik.Common.UserLoginResponse result18 = new TorneVik.Common.UserLoginResponse();
                                                            ProtoBuf.ProtoReader.NoteObject(result18, protoReader);
                                                            instance = result18;
                                                        }
                                                        bool result19;
                                                        result19 = protoReader.ReadBoolean();
                                                        instance.IsNameAutoGenerated = result19;
                                                     continue;
                                                    }
                                                    else
                                                    {
                                                        if ((num == 105))
                                                        {
                                                            if ((instance == null))
                                                            {
                                                                TorneVik.Common.UserLoginResponse result20 = new TorneVik.Common.UserLoginResponse();
                                                                ProtoBuf.ProtoReader.NoteObject(result20, protoReader);
                                                                instance = result20;
                                                            }
                                                            // GameCenterUserId follows the shared string rule at
                                                            // field 105.
                                                            string result21 = protoReader.ReadString();
                                                            if ((result21 == null))
                                                            {
                                                            }
                                                            else
                                                            {
                                                                instance.GameCenterUserId = result21;
                                                            }
                                                         continue;
                                                        }
                                                        else
                                                        {
                                                            if ((num == 106))
                                                            {
                                                                if ((instance == null))
                                                                {
                                                                    TorneVik.Common.UserLoginResponse result22 = new TorneVik.Common.UserLoginResponse();
                                                                    ProtoBuf.ProtoReader.NoteObject(result22, protoReader);
                                                                    instance = result22;
                                                                }
                                                                // SecretKey follows the same string rule at field
                                                                // 106.
                                                                string result23 = protoReader.ReadString();
                                                                if ((result23 == null))
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    instance.SecretKey = result23;
                                                                }
                                                             continue;
                                                            }
                                                            else
                                                            {
                                                                if ((num == 108))
                                                                {
                                                                    if ((instance == null))
                                                                    {
                                                                        TorneVik.Common.UserLoginResponse result24 = new TorneVik.Common.UserLoginResponse();
                                                                        ProtoBuf.ProtoReader.NoteObject(result24, protoReader);
                                                                        instance = result24;
                                                                    }
                                                                    System.Nullable<System.DateTime> result25;
                                                                    // FirstLoginDate follows the same pattern as
                                                                    // Created: the presence of field 108 always yields a
                                                                    // value.
                                                                    result25 = new System.Nullable<System.DateTime>(ProtoBuf.BclHelpers.ReadDateTime(protoReader));
                                                                    instance.FirstLoginDate = result25;
                                                                 continue;
                                                                }
                                                                else
                                                                {
                                                                    if ((num == 109))
                                                                    {
                                                                        if ((instance == null))
                                                                        {
                                                                            TorneVik.Common.UserLoginResponse result26 = new TorneVik.Common.UserLoginResponse();
                                                                            ProtoBuf.ProtoReader.NoteObject(result26, protoReader);
                                                                            instance = result26;
                                                                        }
                                                                        // Map entries for field 109 arrive as a run of
                                                                        // field-109 sub-messages. The dictionary already on
                                                                        // the instance is kept in ssoConnectionDate0 and
                                                                        // filled in place. A new dictionary is built only
                                                                        // when the property is null.
                                                                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> result27 = instance.SsoConnectionDate;
                                                                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> ssoConnectionDate0;
                                                                        ssoConnectionDate0 = result27;
                                                                        if ((result27 == null))
                                                                        {
                                                                            result27 = new System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime>();
                                                                        }
                                                                        int num11;
                                                                        // The field number is saved so that
                                                                        // TryReadFieldHeader consumes further headers only
                                                                        // while they repeat 109. A contiguous run of entries
                                                                        // is read in one pass, and a header with any other
                                                                        // number is left for the outer loop.
                                                                        num11 = protoReader.FieldNumber;
                                                                        do
                                                                        {
                                                                            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> result28;
                                                                            result28 = result27;
                                                                            System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> result29;
                                                                            System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> result30;
                                                                            // Each entry starts as a default pair, with the
                                                                            // enum's zero value and DateTime.MinValue. The
                                                                            // KeyValuePair overload of Read returns the decoded
                                                                            // pair within the sub-item bounds.
                                                                            result29 = default(System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime>);
                                                                            result30 = result29;
                                                                            System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> result31;
                                                                            System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime> result32;
                                                                            ProtoBuf.SubItemToken subItemToken1;
                                                                            subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                                                                            result32 = Read(result30, protoReader);
                                                                            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, protoReader);
                                                                            // The pair is added through
                                                                            // ICollection<KeyValuePair>.Add, which behaves like
                                                                            // Dictionary.Add. A key that appears twice, whether
                                                                            // in one run or in separate runs, throws
                                                                            // ArgumentException instead of overwriting the
                                                                            // earlier entry.
                                                                            result31 = result32;
                                                                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, System.DateTime>>)result28).Add(result31);
                                                                        }
                                                                        while ((protoReader.TryReadFieldHeader(num11)));
                                                                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> result33;
                                                                        result33 = result27;
                                                                        System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, System.DateTime> result34;
                                                                        // A reference comparison decides whether the setter
                                                                        // runs. If the dictionary came from the instance, it
                                                                        // was filled in place and the result is null, so
                                                                        // nothing is assigned. If SsoConnectionDate was null
                                                                        // and two entries arrive, the new dictionary holds
                                                                        // both pairs and is then set on the instance, so a
                                                                        // later run of 109 adds to that same dictionary.
                                                                        result34 = result33 == (object)ssoConnectionDate0 ? null : result33;
                                                                        if ((result34 == null))
                                                                        {
                                                                        }
                                                                        else
                                                                        {
                                                                            instance.SsoConnectionDate = result34;
                                                                        }
                                                                     continue;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((num == 110))
                                                                        {
                                                                            if ((instance == null))
                                                                            {
                                                                                TorneVik.Common.UserLoginResponse result35 = new TorneVik.Common.UserLoginResponse();
                                                                                ProtoBuf.ProtoReader.NoteObject(result35, protoReader);
                                                                                instance = result35;
                                                                            }
                                                                            // SsoId uses the same scheme at field 110: it reuses
                                                                            // or creates the dictionary, reads the contiguous
                                                                            // run, adds with duplicate-key failure and assigns
                                                                            // only a newly created dictionary.
                                                                            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> result36 = instance.SsoId;
                                                                            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> ssoId0;
                                                                            ssoId0 = result36;
                                                                            if ((result36 == null))
                                                                            {
                                                                                result36 = new System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string>();
                                                                            }
                                                                            int num12;
                                                                            // The number is saved for the same reason as in the
                                                                            // 109 branch: TryReadFieldHeader keeps consuming
                                                                            // only while headers repeat field 110.
                                                                            num12 = protoReader.FieldNumber;
                                                                            do
                                                                            {
                                                                                System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> result37;
                                                                                result37 = result36;
                                                                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> result38;
                                                                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> result39;
                                                                                result38 = default(System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string>);
                                                                                result39 = result38;
                                                                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> result40;
                                                                                System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string> result41;
                                                                                ProtoBuf.SubItemToken subItemToken2;
                                                                                subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                                                                                result41 = Read(result39, protoReader);
                                                                                ProtoBuf.ProtoReader.EndSubItem(subItemToken2, protoReader);
                                                                                result40 = result41;
                                                                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TorneVik.Common.SsoType, string>>)result37).Add(result40);
                                                                            }
                                                                            while ((protoReader.TryReadFieldHeader(num12)));
                                                                            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> result42;
                                                                            result42 = result36;
                                                                            System.Collections.Generic.Dictionary<TorneVik.Common.SsoType, string> result43;
                                                                            // The same reference test as for SsoConnectionDate
                                                                            // leaves an in-place-filled dictionary unassigned
                                                                            // and sets a freshly built one.
                                                                            result43 = result42 == (object)ssoId0 ? null : result42;
                                                                            if ((result43 == null))
                                                                            {
                                                                            }
                                                                            else
                                                                            {
                                                                                instance.SsoId = result43;
                                                                            }
                                                                         continue;
                                                                        }
                                                                        else
                                                                        {
                                                                            if ((num == 201))
                                                                            {
                                                                                if ((instance == null))
                                                                                {
                                                                                    TorneVik.Common.UserLoginResponse result44 = new TorneVik.Common.UserLoginResponse();
                                                                                    ProtoBuf.ProtoReader.NoteObject(result44, protoReader);
                                                                                    instance = result44;
                                                                                }
                                                                                System.Nullable<bool> result45;
                                                                                // Any field-201 occurrence sets the nullable to a
                                                                                // value, so a false on the wire stays distinct from
                                                                                // a missing field.
                                                                                result45 = new System.Nullable<bool>(protoReader.ReadBoolean());
                                                                                instance.FirstLoginForGame = result45;
                                                                             continue;
                                                                            }
                                                                            else
                                                                            {
                                                                                if ((num == 202))
                                                                                {
                                                                                    if ((instance == null))
                                                                                    {
                                                                                        TorneVik.Common.UserLoginResponse result46 = new TorneVik.Common.UserLoginResponse();
                                                                                        ProtoBuf.ProtoReader.NoteObject(result46, protoReader);
                                                                                        instance = result46;
                                                                                    }
                                                                                    TorneVik.Common.InventoryAdjustmentDto result47;
                                                                                    // FacebookConnectIncentives is merged the same way
                                                                                    // as UserPicture: the existing value is passed to
                                                                                    // Read and the property is set only to a non-null
                                                                                    // result.
                                                                                    result47 = instance.FacebookConnectIncentives;
                                                                                    ProtoBuf.SubItemToken subItemToken3;
                                                                                    subItemToken3 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                                                                                    TorneVik.Common.InventoryAdjustmentDto result48;
                                                                                    result48 = Read(result47, protoReader);
                                                                                    ProtoBuf.ProtoReader.EndSubItem(subItemToken3, protoReader);
                                                                                    TorneVik.Common.InventoryAdjustmentDto result49;
                                                                                    result49 = result48;
                                                                                    if ((result49 == null))
                                                                                    {
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        instance.FacebookConnectIncentives = result49;
                                                                                    }
                                                                                 continue;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Any number not handled above, such as 7 or 107,
                                                                                    // still creates the object and is then skipped
                                                                                    // according to its wire type. Extra fields are
                                                                                    // therefore passed over instead of stopping the
                                                                                    // read.
                                                                                    if ((instance == null))
                                                                                    {
                                                                                        TorneVik.Common.UserLoginResponse result50 = new TorneVik.Common.UserLoginResponse();
                                                                                        ProtoBuf.ProtoReader.NoteObject(result50, protoReader);
                                                                                        instance = result50;
                                                                                    }
                                                                                    protoReader.SkipField();
                                                                                 continue;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A frame with no fields never enters a branch, so even a zero-length sub-message
            // yields a default UserLoginResponse rather than null. The envelope reader relies on
            // this when it reads Data.
            if ((instance == null))
            {
                TorneVik.Common.UserLoginResponse result51 = new TorneVik.Common.UserLoginResponse();
                ProtoBuf.ProtoReader.NoteObject(result51, protoReader);
                instance = result51;
            }
            return instance;
        }

        /// <summary>
        /// Writes the response envelope around a UserLoginResponse. Error at field 1 and Trace at
        /// field 3 are written only when non-null. IsSuccess at field 2 is always written. The
        /// payload goes at field 101 as a nested frame filled by the UserLoginResponse writer.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> instance, ProtoBuf.ProtoWriter protoWriter)
        {
            // The exact closed generic type is required; a subclass of the envelope is rejected
            // before anything is written.
            if ((instance.GetType() != (object)typeof(TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>), instance.GetType()); }
            TorneVik.Common.Error error = instance.Error;
            ProtoBuf.SubItemToken subItemToken;
            if ((error == null))
            {
            }
            else
            {
                // Error is nested through its own Write overload inside a sub-item frame, in the
                // same start, write, end order as the other nested members.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, protoWriter);
                subItemToken = ProtoBuf.ProtoWriter.StartSubItem(error, protoWriter);
                Write(error, protoWriter);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
            }
            // IsSuccess is written even when false, so a reader always receives the flag
            // explicitly.
            bool isSuccess = instance.IsSuccess;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, protoWriter);
            ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, protoWriter);
            string trace = instance.Trace;
            if ((trace == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(trace, protoWriter);
            }
            // A null Data leaves field 101 out. A present payload is framed here, so the
            // UserLoginResponse writer only fills the body.
            TorneVik.Common.UserLoginResponse data0 = instance.Data;
            if ((data0 == null))
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, ProtoBuf.WireType.String, protoWriter);
                subItemToken = ProtoBuf.ProtoWriter.StartSubItem(data0, protoWriter);
                Write(data0, protoWriter);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
            }
        }

        /// <summary>
        /// Reads the envelope with the same loop-and-dispatch scheme as the UserLoginResponse
        /// reader. It merges into a supplied instance or creates one on the first field, and the
        /// block after the loop guarantees a non-null result.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> Read(TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> instance, ProtoBuf.ProtoReader protoReader)
        {
            int num;
            while (((num = protoReader.ReadFieldHeader()) > 0))
            {
                if ((num == 1))
                {
                    if ((instance == null))
                    {
                        TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result0 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                        ProtoBuf.ProtoReader.NoteObject(result0, protoReader);
                        instance = result0;
                    }
                    TorneVik.Common.Error error;
                    // The current Error is passed in so that a repeated field 1 merges into it.
                    // The property is set only when the nested Read returns an object.
                    error = instance.Error;
                    ProtoBuf.SubItemToken subItemToken0;
                    subItemToken0 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                    TorneVik.Common.Error result1;
                    result1 = Read(error, protoReader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken0, protoReader);
                    TorneVik.Common.Error result2;
                    result2 = result1;
                    if ((result2 == null))
                    {
                    }
                    else
                    {
                        instance.Error = result2;
                    }
                 continue;
                }
                else
                {
                    if ((num == 2))
                    {
                        if ((instance == null))
                        {
                            TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result3 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                            ProtoBuf.ProtoReader.NoteObject(result3, protoReader);
                            instance = result3;
                        }
                        bool result4;
                        result4 = protoReader.ReadBoolean();
                        // IsSuccess takes the value of the last field-2 occurrence; if the field
                        // is absent, the object's existing value remains.
                        instance.IsSuccess = result4;
                     continue;
                    }
                    else
                    {
                        if ((num == 3))
                        {
                            if ((instance == null))
                            {
                                TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result5 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                                ProtoBuf.ProtoReader.NoteObject(result5, protoReader);
                                instance = result5;
                            }
                            // Trace is assigned only for a non-null string, like the string fields
                            // of the payload.
                            string result6 = protoReader.ReadString();
                            if ((result6 == null))
                            {
                            }
                            else
                            {
                                instance.Trace = result6;
                            }
                         continue;
                        }
                        else
                        {
                            if ((num == 101))
                            {
                                if ((instance == null))
                                {
                                    TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result7 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                                    ProtoBuf.ProtoReader.NoteObject(result7, protoReader);
                                    instance = result7;
                                }
                                TorneVik.Common.UserLoginResponse data;
                                // Passing the current Data lets a repeated field 101 merge into
                                // the same UserLoginResponse, where that reader's rules apply. For
                                // example, entries in its SSO dictionaries accumulate, and a
                                // duplicate key throws.
                                data = instance.Data;
                                ProtoBuf.SubItemToken subItemToken1;
                                subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                                TorneVik.Common.UserLoginResponse result8;
                                result8 = Read(data, protoReader);
                                ProtoBuf.ProtoReader.EndSubItem(subItemToken1, protoReader);
                                TorneVik.Common.UserLoginResponse result9;
                                result9 = result8;
                                if ((result9 == null))
                                {
                                }
                                else
                                {
                                    instance.Data = result9;
                                }
                             continue;
                            }
                            else
                            {
                                // Unhandled envelope fields are skipped after the object exists,
                                // just as in the payload reader.
                                if ((instance == null))
                                {
                                    TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result10 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                                    ProtoBuf.ProtoReader.NoteObject(result10, protoReader);
                                    instance = result10;
                                }
                                protoReader.SkipField();
                             continue;
                            }
                        }
                    }
                }
            }
            // An empty envelope frame still produces an object, so callers receive a non-null
            // envelope whose Data may be null.
            if ((instance == null))
            {
                TorneVik.Common.Response<TorneVik.Common.UserLoginResponse> result11 = new TorneVik.Common.Response<TorneVik.Common.UserLoginResponse>();
                ProtoBuf.ProtoReader.NoteObject(result11, protoReader);
                instance = result11;
            }
            return instance;
        }

        /// <summary>
        /// Writes a batched call description: MethodName at field 1, the HTTP method at field 2,
        /// body bytes at field 3, and headers and query parameters as string map entries at fields
        /// 4 and 5. Null members other than Method are simply left out.
        /// </summary>
        private static void Write(TorneVik.Common.BatchedRequest instance, ProtoBuf.ProtoWriter protoWriter)
        {
            // Only the exact BatchedRequest type is accepted; ThrowUnexpectedSubtype rejects
            // derived types before output begins.
            if ((instance.GetType() != (object)typeof(TorneVik.Common.BatchedRequest))) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.BatchedRequest), instance.GetType()); }
            string methodName0 = instance.MethodName;
            if ((methodName0 == null))
            {
            }
            else
            {
                // MethodName is written only when non-null. An empty name is written with length
                // zero.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, protoWriter);
                ProtoBuf.ProtoWriter.WriteString(methodName0, protoWriter);
            }
            // The header for field 2 is written before the value is validated. Each of the six
            // named members writes its own integer value. Any other value, such as an integer cast
            // to HttpMethod that matches no member, reaches ThrowEnumException instead of being
            // written.
            TorneVik.Common.HttpMethod method0 = instance.Method;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, protoWriter);
            switch (method0)
            {
                case TorneVik.Common.HttpMethod.Post:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Post)), protoWriter);
                    break;
                case TorneVik.Common.HttpMethod.Put:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Put)), protoWriter);
                    break;
                case TorneVik.Common.HttpMethod.Get:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Get)), protoWriter);
                    break;
                case TorneVik.Common.HttpMethod.Delete:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Delete)), protoWriter);
                    break;
                case TorneVik.Common.HttpMethod.Head:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Head)), protoWriter);
                    break;
                case TorneVik.Common.HttpMethod.Options:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(TorneVik.Common.HttpMethod.Options)), protoWriter);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(protoWriter, method0);
                    break;
            }
            // Each byte is written as its own field-3 varint rather than as one packed block. A
            // 3-byte body becomes three header-and-value pairs; values 128 to 255 take two varint
            // bytes each, so such a body can use up to three times its length. Null and empty
            // lists both write nothing.
            System.Collections.Generic.List<byte> content0 = instance.Content;
            if ((content0 == null))
            {
            }
            else
            {
                System.Collections.Generic.List<byte>.Enumerator enumerator0;
                enumerator0 = content0.GetEnumerator();
                try
                {
                    while (enumerator0.MoveNext())
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, protoWriter);
                        ProtoBuf.ProtoWriter.WriteByte(enumerator0.Current, protoWriter);
                    }
                }
                finally
                {
                    ((System.IDisposable)enumerator0).Dispose();
                }
            }
            // Headers are written as one field-4 sub-message per entry, filled by the string
            // KeyValuePair overload of Write, in dictionary enumeration order. The enumerator is
            // released in finally even if a write throws.
            System.Collections.Generic.Dictionary<string, string> headers0 = instance.Headers;
            ProtoBuf.SubItemToken subItemToken;
            if ((headers0 == null))
            {
            }
            else
            {
                System.Collections.Generic.Dictionary<string, string>.Enumerator enumerator1;
                enumerator1 = headers0.GetEnumerator();
                try
                {
                    while (enumerator1.MoveNext())
                    {
                        System.Collections.Generic.KeyValuePair<string, string> num0 = enumerator1.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, protoWriter);
                        // As with the SSO maps, the value-type pair gives StartSubItem no object,
                        // so it receives null.
                        subItemToken = ProtoBuf.ProtoWriter.StartSubItem(null, protoWriter);
                        Write(num0, protoWriter);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
                    }
                }
                finally
                {
                    ((System.IDisposable)enumerator1).Dispose();
                }
            }
            // QueryParams uses the same entry layout as Headers but at field 5. A reader must keep
            // the two numbers apart, or the headers and query parameters would end up in the wrong
            // map.
            System.Collections.Generic.Dictionary<string, string> queryParams0 = instance.QueryParams;
            if ((queryParams0 == null))
            {
            }
            else
            {
                System.Collections.Generic.Dictionary<string, string>.Enumerator enumerator2;
                enumerator2 = queryParams0.GetEnumerator();
                try
                {
                    while (enumerator2.MoveNext())
                    {
                        System.Collections.Generic.KeyValuePair<string, string> num1 = enumerator2.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, protoWriter);
                        subItemToken = ProtoBuf.ProtoWriter.StartSubItem(null, protoWriter);
                        Write(num1, protoWriter);
                        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, protoWriter);
                    }
                }
                finally
                {
                    ((System.IDisposable)enumerator2).Dispose();
                }
            }
        }

                }
}

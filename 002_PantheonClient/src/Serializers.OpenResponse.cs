/*
 * Converts several TorneVik.Common types to and from the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader, inside the partial Serializers type model. Each
 * message type has a Write that emits its non-null members as numbered fields in ascending order
 * and a Read that loops over field headers, dispatching on field number and merging into the
 * instance passed in. Nested messages go through the matching Write or Read overload between
 * StartSubItem and EndSubItem, so OpenResponse travels inside Response<OpenResponse> field 101 and
 * TargetDto items inside CommodityDto field 9. The two enum overloads translate each member to a
 * fixed integer and back, and throw on anything outside that table.
 */
namespace Pantheon.Client
{
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;

    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Writes an OpenResponse as up to six fields; a member that is null is left out entirely,
        /// so the reader below sees it as absent rather than empty. The field numbers used here
        /// must stay in step with the cases tested in the matching Read.
        /// </summary>
        private static void Write(TorneVik.Common.OpenResponse a, ProtoWriter b)
        {
            // Only the exact OpenResponse type is accepted: a derived instance makes
            // ThrowUnexpectedSubtype throw instead of quietly writing just the base members, and a
            // null argument fails at GetType before anything is written.
            if (!ReferenceEquals(((object)a).GetType(), typeof(TorneVik.Common.OpenResponse))) ThrowUnexpectedSubtype(typeof(TorneVik.Common.OpenResponse), (((object)a).GetType()));
            {
                TorneVik.Common.GeoLocation i = a.GeoLocation;
                if (i == null) { }
                else
                {
                    // Field 1 uses the length-delimited wire type because the GeoLocation is an
                    // embedded message: StartSubItem opens it, the GeoLocation overload of Write
                    // fills it, and EndSubItem closes it so its length can be recorded.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
            {
                // Field 2 follows the same embedded-message pattern with the ClientUpdate overload
                // of Write.
                TorneVik.Common.ClientUpdate i = a.ClientUpdate;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
            {
                // Field 3 carries the PushNotificationIncentive member, typed
                // InventoryAdjustmentDto, through that type's Write overload.
                TorneVik.Common.InventoryAdjustmentDto i = a.PushNotificationIncentive;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
            {
                // Strings go straight into a length-delimited field with no sub-item; an empty
                // string is still written, only null is skipped.
                string i = a.PusherKey;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                // Field 5 is the User, again an embedded message written by the UserDto overload.
                TorneVik.Common.UserDto i = a.User;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
            {
                // PusherCluster is the last field, written like PusherKey as a plain string in
                // field 6.
                string i = a.PusherCluster;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
        }

        /// <summary>
        /// Reads an OpenResponse, merging into a when it is non-null and otherwise creating one on
        /// the first field seen. The loop ends once ReadFieldHeader returns zero or less, which
        /// marks the end of the stream or of the enclosing sub-item. Fields may arrive in any order
        /// or more than once; a later string value overwrites an earlier one.
        /// </summary>
        private static TorneVik.Common.OpenResponse Read(TorneVik.Common.OpenResponse a, ProtoReader b)
        {
            int c;

            while ((c = b.ReadFieldHeader()) > 0)
            {
                SubItemToken f;
                TorneVik.Common.GeoLocation i;

                if (c != 1) { }
                else
                {
                    // The instance is created lazily and handed to ProtoReader.NoteObject straight
                    // away, before any of its members are read, so the reader has it registered
                    // while nested members are still being filled.
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse j = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(j, b);
                        a = j;
                    }
                    // The current GeoLocation is passed into the nested Read so that a repeated
                    // field 1 merges into the same object instead of replacing it; the result is
                    // stored back only when non-null.
                    TorneVik.Common.GeoLocation k = a.GeoLocation;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.GeoLocation l = Read(k, b);
                    ProtoReader.EndSubItem(f, b);
                    i = l;
                    if (i != null)
                    {
                        a.GeoLocation = i;
                    }
                    // continue skips the remaining field tests and the SkipField fallback at the
                    // bottom of the loop; every recognised case ends this way.
                    continue;
                }
                TorneVik.Common.ClientUpdate e;

                if (c != 2) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse m = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(m, b);
                        a = m;
                    }
                    TorneVik.Common.ClientUpdate n = a.ClientUpdate;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.ClientUpdate o = Read(n, b);
                    ProtoReader.EndSubItem(f, b);
                    e = o;
                    if (e != null)
                    {
                        a.ClientUpdate = e;
                    }
                    continue;
                }
                TorneVik.Common.InventoryAdjustmentDto g;

                if (c != 3) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse p = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(p, b);
                        a = p;
                    }
                    TorneVik.Common.InventoryAdjustmentDto q = a.PushNotificationIncentive;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.InventoryAdjustmentDto r = Read(q, b);
                    ProtoReader.EndSubItem(f, b);
                    g = r;
                    if (g != null)
                    {
                        a.PushNotificationIncentive = g;
                    }
                    continue;
                }
                string d;

                if (c != 4) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse s = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(s, b);
                        a = s;
                    }
                    // ReadString consumes the whole length-delimited value, and the property is
                    // set only for a non-null result.
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.PusherKey = d;
                    }
                    continue;
                }
                if (c != 5) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse t = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(t, b);
                        a = t;
                    }
                    // User is merged the same way as GeoLocation: the existing UserDto, if any, is
                    // passed down and the returned one is stored.
                    TorneVik.Common.UserDto u = a.User;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.UserDto v = Read(u, b);
                    ProtoReader.EndSubItem(f, b);
                    TorneVik.Common.UserDto h = v;
                    if (h != null)
                    {
                        a.User = h;
                    }
                    continue;
                }
                if (c != 6) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.OpenResponse w = new global::TorneVik.Common.OpenResponse();
                        ProtoReader.NoteObject(w, b);
                        a = w;
                    }
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.PusherCluster = d;
                    }
                    continue;
                }
                // Any field number other than 1 to 6 still forces an instance to exist, then
                // SkipField discards the value according to its wire type, so extra fields from a
                // sender do not break this reader.
                if (a == null)
                {
                    global::TorneVik.Common.OpenResponse x = new global::TorneVik.Common.OpenResponse();
                    ProtoReader.NoteObject(x, b);
                    a = x;
                }
                b.SkipField();
            }
            // With empty input the loop never runs, so this makes the result non-null in every
            // case: a fresh OpenResponse with every member at its default.
            if (a == null)
            {
                global::TorneVik.Common.OpenResponse z = new global::TorneVik.Common.OpenResponse();
                ProtoReader.NoteObject(z, b);
                a = z;
            }
            return a;
        }

        /// <summary>
        /// Writes the generic Response wrapper: Error, IsSuccess and Trace become fields 1 to 3 and
        /// the OpenResponse payload goes in field 101; numbers 4 to 100 are not written here.
        /// </summary>
        private static void Write(TorneVik.Common.Response<TorneVik.Common.OpenResponse> a, ProtoWriter b)
        {
            if (!ReferenceEquals(((object)a).GetType(), typeof(TorneVik.Common.Response<TorneVik.Common.OpenResponse>))) ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.OpenResponse>), (((object)a).GetType()));
            {
                // The cast to the non-generic base Response is how Error, IsSuccess and Trace are
                // reached; Error, when present, is written as an embedded message in field 1.
                TorneVik.Common.Error i = ((TorneVik.Common.Response)a).Error;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
            {
                // IsSuccess has no null case and is written every time, so false is sent
                // explicitly as a varint 0 rather than left out.
                bool i = ((TorneVik.Common.Response)a).IsSuccess;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteBoolean(i, b);
            }
            {
                // Trace is an optional string in field 3, omitted when null.
                string i = ((TorneVik.Common.Response)a).Trace;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                TorneVik.Common.OpenResponse i = a.Data;
                if (i == null) { }
                else
                {
                    // The payload is embedded using the OpenResponse overload above; a null Data
                    // is omitted, and the matching Read then leaves Data as it already was.
                    ProtoWriter.WriteFieldHeader(101, WireType.String, b);
                    SubItemToken x = ProtoWriter.StartSubItem(i, b);
                    Write(i, b);
                    ProtoWriter.EndSubItem(x, b);
                }
            }
        }

        /// <summary>
        /// Reads the wrapper with the same lazy-create and merge pattern as the OpenResponse
        /// reader. For example, a stream holding field 2 with value 1 and field 101 containing an
        /// embedded field 4 yields IsSuccess true and Data.PusherKey set, while Error and Trace
        /// stay untouched.
        /// </summary>
        private static TorneVik.Common.Response<TorneVik.Common.OpenResponse> Read(TorneVik.Common.Response<TorneVik.Common.OpenResponse> a, ProtoReader b)
        {
            int c;

            while ((c = b.ReadFieldHeader()) > 0)
            {
                SubItemToken f;

                if (c != 1) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> i = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                        ProtoReader.NoteObject(i, b);
                        a = i;
                    }
                    // The existing Error is passed down so repeated field 1 entries merge into one
                    // Error object; it is written back through the base-class cast.
                    TorneVik.Common.Error j = ((TorneVik.Common.Response)a).Error;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.Error k = Read(j, b);
                    ProtoReader.EndSubItem(f, b);
                    TorneVik.Common.Error e = k;
                    if (e != null)
                    {
                        ((TorneVik.Common.Response)a).Error = e;
                    }
                    continue;
                }
                if (c != 2) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> l = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                        ProtoReader.NoteObject(l, b);
                        a = l;
                    }
                    // ReadBoolean decodes the varint, and unlike the reference fields the value is
                    // assigned unconditionally, so a later field 2 overrides an earlier one.
                    bool d = b.ReadBoolean();
                    ((TorneVik.Common.Response)a).IsSuccess = d;
                    continue;
                }
                if (c != 3) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> m = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                        ProtoReader.NoteObject(m, b);
                        a = m;
                    }
                    // Trace is set only for a non-null string, as with the other string fields.
                    string d = b.ReadString();
                    if (d != null)
                    {
                        ((TorneVik.Common.Response)a).Trace = d;
                    }
                    continue;
                }
                if (c != 101) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> n = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                        ProtoReader.NoteObject(n, b);
                        a = n;
                    }
                    // Existing Data is handed down so a second field 101 merges into the same
                    // OpenResponse; since the OpenResponse Read above never returns null, Data is
                    // assigned whenever field 101 appears.
                    TorneVik.Common.OpenResponse o = a.Data;
                    f = ProtoReader.StartSubItem(b);
                    TorneVik.Common.OpenResponse p = Read(o, b);
                    ProtoReader.EndSubItem(f, b);
                    TorneVik.Common.OpenResponse h = p;
                    if (h != null)
                    {
                        a.Data = h;
                    }
                    continue;
                }
                // Unknown field numbers are skipped by wire type after making sure the wrapper
                // exists, as in the OpenResponse reader.
                if (a == null)
                {
                    global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> q = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                    ProtoReader.NoteObject(q, b);
                    a = q;
                }
                b.SkipField();
            }
            // An empty stream still produces a new Response<OpenResponse> rather than null.
            if (a == null)
            {
                global::TorneVik.Common.Response<TorneVik.Common.OpenResponse> s = new global::TorneVik.Common.Response<TorneVik.Common.OpenResponse>();
                ProtoReader.NoteObject(s, b);
                a = s;
            }
            return a;
        }

        /// <summary>
        /// Writes a Platform value as field 1 carrying its wire integer. The table has gaps: the
        /// first fourteen cases map to 0 through 13 in the order listed, then BbmWebCanvas1 is 16,
        /// Blackberry22 is 17, Windows is 100 and PlatformError is 999999, so values such as 14 or
        /// 15 are never written.
        /// </summary>
        private static void Write(global::TorneVik.Common.Platform a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            switch (a)
            {
                case global::TorneVik.Common.Platform.PluginWeb1:
                    ProtoWriter.WriteInt32(0, b);
                    break;
                case global::TorneVik.Common.Platform.PluginWeb20:
                    ProtoWriter.WriteInt32(1, b);
                    break;
                case global::TorneVik.Common.Platform.Blackberry1:
                    ProtoWriter.WriteInt32(2, b);
                    break;
                case global::TorneVik.Common.Platform.BlackberryPlay4Real:
                    ProtoWriter.WriteInt32(3, b);
                    break;
                case global::TorneVik.Common.Platform.Ios1:
                    ProtoWriter.WriteInt32(4, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidMarket1:
                    ProtoWriter.WriteInt32(5, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidKindle1:
                    ProtoWriter.WriteInt32(6, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidBlackberry1:
                    ProtoWriter.WriteInt32(7, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidSamsung1:
                    ProtoWriter.WriteInt32(8, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidSlacker:
                    ProtoWriter.WriteInt32(9, b);
                    break;
                case global::TorneVik.Common.Platform.PluginWeb21:
                    ProtoWriter.WriteInt32(10, b);
                    break;
                case global::TorneVik.Common.Platform.AndroidMarket2:
                    ProtoWriter.WriteInt32(11, b);
                    break;
                case global::TorneVik.Common.Platform.BlackberryAnywhereCross1:
                    ProtoWriter.WriteInt32(12, b);
                    break;
                case global::TorneVik.Common.Platform.BlackberryAnywhereLightweight1:
                    ProtoWriter.WriteInt32(13, b);
                    break;
                case global::TorneVik.Common.Platform.BbmWebCanvas1:
                    ProtoWriter.WriteInt32(16, b);
                    break;
                case global::TorneVik.Common.Platform.Blackberry22:
                    ProtoWriter.WriteInt32(17, b);
                    break;
                case global::TorneVik.Common.Platform.Windows:
                    ProtoWriter.WriteInt32(100, b);
                    break;
                case global::TorneVik.Common.Platform.PlatformError:
                    ProtoWriter.WriteInt32(999999, b);
                    break;
                // Any value outside the listed members, such as one cast from an arbitrary
                // integer, goes to ThrowEnumException instead of being written as a raw number.
                default:
                    ProtoWriter.ThrowEnumException(b, a);
                    break;
            }
        }

        /// <summary>
        /// Maps a wire integer back to Platform using the reverse of the table in the Write above;
        /// the incoming a is not used, because there is nothing in an enum to merge. It reads only
        /// the integer, with no field header. For example, 16 yields BbmWebCanvas1, while 14 or 15
        /// reach the default branch.
        /// </summary>
        private static global::TorneVik.Common.Platform Read(global::TorneVik.Common.Platform a, ProtoReader b)
        {
            // e starts at the enum's default so it is definitely assigned on every path, including
            // the default branch.
            global::TorneVik.Common.Platform e = default(global::TorneVik.Common.Platform);
            int c = b.ReadInt32();
            switch (c)
            {
                case 0:
                    e = global::TorneVik.Common.Platform.PluginWeb1;
                    break;
                case 1:
                    e = global::TorneVik.Common.Platform.PluginWeb20;
                    break;
                case 2:
                    e = global::TorneVik.Common.Platform.Blackberry1;
                    break;
                case 3:
                    e = global::TorneVik.Common.Platform.BlackberryPlay4Real;
                    break;
                case 4:
                    e = global::TorneVik.Common.Platform.Ios1;
                    break;
                case 5:
                    e = global::TorneVik.Common.Platform.AndroidMarket1;
                    break;
                case 6:
                    e = global::TorneVik.Common.Platform.AndroidKindle1;
                    break;
                case 7:
                    e = global::TorneVik.Common.Platform.AndroidBlackberry1;
                    break;
                case 8:
                    e = global::TorneVik.Common.Platform.AndroidSamsung1;
                    break;
                case 9:
                    e = global::TorneVik.Common.Platform.AndroidSlacker;
                    break;
                case 10:
                    e = global::TorneVik.Common.Platform.PluginWeb21;
                    break;
                case 11:
                    e = global::TorneVik.Common.Platform.AndroidMarket2;
                    break;
                case 12:
                    e = global::TorneVik.Common.Platform.BlackberryAnywhereCross1;
                    break;
                case 13:
                    e = global::TorneVik.Common.Platform.BlackberryAnywhereLightweight1;
                    break;
                case 16:
                    e = global::TorneVik.Common.Platform.BbmWebCanvas1;
                    break;
                case 17:
                    e = global::TorneVik.Common.Platform.Blackberry22;
                    break;
                case 100:
                    e = global::TorneVik.Common.Platform.Windows;
                    break;
                case 999999:
                    e = global::TorneVik.Common.Platform.PlatformError;
                    break;
                default:
                    b.ThrowEnumException(typeof(global::TorneVik.Common.Platform), c);
                    break;
            }
            return e;
        }

        /// <summary>
        /// Same scheme as the Platform writer but with a contiguous table: Unknown through
        /// IosAppStore map to 0 through 5 in the order listed.
        /// </summary>
        private static void Write(global::TorneVik.Common.PlatformStore a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            switch (a)
            {
                case global::TorneVik.Common.PlatformStore.Unknown:
                    ProtoWriter.WriteInt32(0, b);
                    break;
                case global::TorneVik.Common.PlatformStore.AneCore:
                    ProtoWriter.WriteInt32(1, b);
                    break;
                case global::TorneVik.Common.PlatformStore.Market:
                    ProtoWriter.WriteInt32(2, b);
                    break;
                case global::TorneVik.Common.PlatformStore.Kindle:
                    ProtoWriter.WriteInt32(3, b);
                    break;
                case global::TorneVik.Common.PlatformStore.BlackberryWorld:
                    ProtoWriter.WriteInt32(4, b);
                    break;
                case global::TorneVik.Common.PlatformStore.IosAppStore:
                    ProtoWriter.WriteInt32(5, b);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(b, a);
                    break;
            }
        }

        /// <summary>
        /// Reverse of the PlatformStore table: a wire value of 3 gives Kindle, and anything below 0
        /// or above 5 goes to ThrowEnumException.
        /// </summary>
        private static global::TorneVik.Common.PlatformStore Read(global::TorneVik.Common.PlatformStore a, ProtoReader b)
        {
            global::TorneVik.Common.PlatformStore e = default(global::TorneVik.Common.PlatformStore);
            int c = b.ReadInt32();
            switch (c)
            {
                case 0:
                    e = global::TorneVik.Common.PlatformStore.Unknown;
                    break;
                case 1:
                    e = global::TorneVik.Common.PlatformStore.AneCore;
                    break;
                case 2:
                    e = global::TorneVik.Common.PlatformStore.Market;
                    break;
                case 3:
                    e = global::TorneVik.Common.PlatformStore.Kindle;
                    break;
                case 4:
                    e = global::TorneVik.Common.PlatformStore.BlackberryWorld;
                    break;
                case 5:
                    e = global::TorneVik.Common.PlatformStore.IosAppStore;
                    break;
                default:
                    b.ThrowEnumException(typeof(global::TorneVik.Common.PlatformStore), c);
                    break;
            }
            return e;
        }

        /// <summary>
        /// Writes a CommodityDto as up to ten fields. Strings, Cap, RechargeAmount, RechargeTime
        /// and Targets are skipped when null, while IsExternal is written every time.
        /// </summary>
        private static void Write(TorneVik.Common.CommodityDto a, ProtoWriter b)
        {
            if (!ReferenceEquals(((object)a).GetType(), typeof(TorneVik.Common.CommodityDto))) ThrowUnexpectedSubtype(typeof(TorneVik.Common.CommodityDto), (((object)a).GetType()));
            {
                string i = a.Key;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                string i = a.CategoryKey;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                string i = a.Name;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                // Cap is written only when it has a value, as a plain varint; a reader that sees
                // no field 4 leaves Cap unchanged, which keeps null and 0 distinguishable.
                int? i = a.Cap;
                if (i.HasValue)
                {
                    int h = i.Value;
                    ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
                    ProtoWriter.WriteInt32(h, b);
                }
            }
            {
                // RechargeAmount follows the same nullable pattern as Cap, in field 5.
                int? i = a.RechargeAmount;
                if (i.HasValue)
                {
                    int h = i.Value;
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
                    ProtoWriter.WriteInt32(h, b);
                }
            }
            {
                // RechargeTime goes through BclHelpers.WriteTimeSpan, which encodes the TimeSpan
                // as its own embedded message, hence the length-delimited wire type.
                TimeSpan? i = a.RechargeTime;
                if (i != null)
                {
                    TimeSpan h = i.Value;
                    ProtoWriter.WriteFieldHeader(6, WireType.String, b);
                    BclHelpers.WriteTimeSpan(h, b);
                }
            }
            {
                // CapIncreaseCommodityKey is an optional string in field 7.
                string i = a.CapIncreaseCommodityKey;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
            {
                bool i = a.IsExternal;
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
                ProtoWriter.WriteBoolean(i, b);
            }
            {
                // Each element of Targets becomes its own field 9 entry, one embedded TargetDto
                // per element in list order; an empty list writes nothing, so the reader cannot
                // tell it apart from a null list.
                System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> i = a.Targets;
                if (i == null) { }
                else
                {
                    System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> j = i;
                    foreach (TorneVik.Common.Modules.Device.TargetDto h in j)
                    {
                        ProtoWriter.WriteFieldHeader(9, WireType.String, b);
                        SubItemToken x = ProtoWriter.StartSubItem(h, b);
                        Write(h, b);
                        ProtoWriter.EndSubItem(x, b);
                    }
                }
            }
            {
                // PluralName closes the message as optional string field 10.
                string i = a.PluralName;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
        }

        /// <summary>
        /// Reads a CommodityDto with the lazy-create and merge pattern used throughout this file.
        /// Strings are set only when non-null, while Cap and RechargeAmount become non-null as soon
        /// as their field is seen, even when the value read is 0.
        /// </summary>
        private static TorneVik.Common.CommodityDto Read(TorneVik.Common.CommodityDto a, ProtoReader b)
        {
            int c;

            while ((c = b.ReadFieldHeader()) > 0)
            {
                string d;

                if (c != 1) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto l = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(l, b);
                        a = l;
                    }
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.Key = d;
                    }
                    continue;
                }
                if (c != 2) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto m = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(m, b);
                        a = m;
                    }
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.CategoryKey = d;
                    }
                    continue;
                }
                if (c != 3) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto n = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(n, b);
                        a = n;
                    }
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.Name = d;
                    }
                    continue;
                }
                int? e;

                if (c != 4) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto o = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(o, b);
                        a = o;
                    }
                    // The varint is wrapped in a nullable so that a Cap of 0 read from the wire is
                    // still stored as 0 rather than null.
                    e = new int?(b.ReadInt32());
                    a.Cap = e;
                    continue;
                }
                if (c != 5) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto p = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(p, b);
                        a = p;
                    }
                    e = new int?(b.ReadInt32());
                    a.RechargeAmount = e;
                    continue;
                }
                if (c != 6) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto q = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(q, b);
                        a = q;
                    }
                    // ReadTimeSpan consumes the embedded TimeSpan message written by
                    // WriteTimeSpan, and wrapping it makes RechargeTime non-null.
                    TimeSpan? f = new TimeSpan?(BclHelpers.ReadTimeSpan(b));
                    a.RechargeTime = f;
                    continue;
                }
                if (c != 7) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto r = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(r, b);
                        a = r;
                    }
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.CapIncreaseCommodityKey = d;
                    }
                    continue;
                }
                if (c != 8) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto s = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(s, b);
                        a = s;
                    }
                    // IsExternal is assigned unconditionally, so the last field 8 seen wins.
                    bool g = b.ReadBoolean();
                    a.IsExternal = g;
                    continue;
                }
                if (c != 9) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto t = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(t, b);
                        a = t;
                    }
                    // h starts as the existing Targets list and i keeps a second reference to it,
                    // so the code can later tell whether a new list was made.
                    System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> h = a.Targets;
                    System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> i = h;

                    // A new List is created only when there is no list yet; an existing list,
                    // whatever its concrete type, is appended to in place.
                    if (h == null)
                    {
                        h = new System.Collections.Generic.List<TorneVik.Common.Modules.Device.TargetDto>();
                    }
                    // The field number is kept so the do-while can consume consecutive field 9
                    // entries in one pass, stopping at the first header with a different number.
                    int j = b.FieldNumber;

                    do
                    {
                        System.Collections.Generic.IList<TorneVik.Common.Modules.Device.TargetDto> u = h;
                        SubItemToken k = ProtoReader.StartSubItem(b);
                        // Each element is read into a fresh TargetDto, since null is passed and
                        // nothing is merged, and is then added to the list exactly as returned.
                        TorneVik.Common.Modules.Device.TargetDto v = Read((global::TorneVik.Common.Modules.Device.TargetDto)null, b);
                        ProtoReader.EndSubItem(k, b);
                        u.Add(v);
                    } while (b.TryReadFieldHeader(j));
                    // If h is still the original list, i becomes null and the setter is skipped
                    // because the items were already added in place; otherwise the new list is
                    // assigned. With two existing targets and three consecutive field 9 entries,
                    // the same list ends with five items and Targets is never set; with Targets
                    // null, a new list of three is assigned. If field 9 entries are separated by
                    // other fields, the later run re-enters this case and appends to that list.
                    i = (object)i == (object)h ? null : h;
                    if (i != null)
                    {
                        a.Targets = i;
                    }
                    continue;
                }
                if (c != 10) { }
                else
                {
                    if (a == null)
                    {
                        global::TorneVik.Common.CommodityDto x = new global::TorneVik.Common.CommodityDto();
                        ProtoReader.NoteObject(x, b);
                        a = x;
                    }
                    // PluralName is read like the other strings and set only when non-null.
                    d = b.ReadString();
                    if (d != null)
                    {
                        a.PluralName = d;
                    }
                    continue;
                }
                // Field numbers other than 1 to 10 are skipped after making sure the CommodityDto
                // exists.
                if (a == null)
                {
                    global::TorneVik.Common.CommodityDto y = new global::TorneVik.Common.CommodityDto();
                    ProtoReader.NoteObject(y, b);
                    a = y;
                }
                b.SkipField();
            }
            // An empty stream yields a new CommodityDto rather than null.
            if (a == null)
            {
                global::TorneVik.Common.CommodityDto z = new global::TorneVik.Common.CommodityDto();
                ProtoReader.NoteObject(z, b);
                a = z;
            }
            return a;
        }

        /// <summary>
        /// Writes a manifest whose AllCommodities dictionary becomes repeated field 1, one embedded
        /// entry per key/value pair in the dictionary's enumeration order, followed by Version as
        /// field 2; a null dictionary writes no entries.
        /// </summary>
        private static void Write(TorneVik.Common.CommodityManifestResponse<TorneVik.Common.CommodityDto> a, ProtoWriter b)
        {
            if (!ReferenceEquals(((object)a).GetType(), typeof(TorneVik.Common.CommodityManifestResponse<TorneVik.Common.CommodityDto>))) ThrowUnexpectedSubtype(typeof(TorneVik.Common.CommodityManifestResponse<TorneVik.Common.CommodityDto>), (((object)a).GetType()));
            {
                System.Collections.Generic.Dictionary<string, TorneVik.Common.CommodityDto> i = a.AllCommodities;
                if (i == null) { }
                else
                {
                    System.Collections.Generic.Dictionary<string, TorneVik.Common.CommodityDto> c = i;
                    foreach (System.Collections.Generic.KeyValuePair<string, TorneVik.Common.CommodityDto> h in c)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                        // A KeyValuePair is a value type, so no instance is passed to
                        // StartSubItem; the KeyValuePair overload of Write fills in each entry.
                        SubItemToken x = ProtoWriter.StartSubItem(null, b);
                        Write(h, b);
                        ProtoWriter.EndSubItem(x, b);
                    }
                }
            }
            {
                // Version is an optional string, omitted when null.
                string i = a.Version;
                if (i == null) { }
                else
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    ProtoWriter.WriteString(i, b);
                }
            }
        }
    }
}

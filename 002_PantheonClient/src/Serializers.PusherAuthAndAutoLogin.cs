/*
 * Converts several message types to and from the protocol-buffer wire format by hand: user
 * achievements, an XP change event, a channel auth request and response, and auto-login results,
 * plus `Response<T>` envelopes around two of them. Each Write checks that the object is exactly
 * the declared type, then emits a field header followed by the value, and wraps nested objects in
 * length-delimited sub-items. Each Read loops over field headers until the reader reports none
 * remain, and dispatches on the field number. It creates the target object lazily and registers it
 * with `NoteObject`. Nested messages are decoded by recursing into the matching `Read` overload
 * between `StartSubItem` and `EndSubItem`.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
// ReSharper disable RedundantNameQualifier

// ReSharper disable CheckNamespace
namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Fills `instance`, or a new object when it is null, from fields 1–9: five int32 scalars,
        /// the version, and three maps. The maps arrive as repeated length-delimited key/value
        /// sub-messages on fields 3, 4 and 5.
        /// </summary>
        private static global::TorneVik.Common.UserAchievementsV4Dto Read(global::TorneVik.Common.UserAchievementsV4Dto instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // `ReadFieldHeader` returns 0 at the end of the current message or sub-item, so the
            // loop stops at the end and never reads past the enclosing message.
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     // The object is created only once a field is actually seen, and `NoteObject`
                     // registers it with the reader right after creation. This same guard is
                     // repeated in every case so that whichever field comes first triggers it.
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.UserId = source.ReadInt32();
                        break;
                    case 2:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.Stars = source.ReadInt32();
                        break;
                    case 3:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        // The existing dictionary is reused when present, so map entries arriving
                        // in a later, non-adjacent run of field 3 are appended to the same map
                        // rather than replacing it.
                        var progress = instance.Progress;
                        var originalProgress = progress;
                        if(progress == null) {progress = new global::System.Collections.Generic.Dictionary<int, int>();}
                        int progressField = source.FieldNumber;
                        // Each pair is read as its own sub-item and added through
                        // `ICollection.Add`. On a `Dictionary` this throws if a key repeats, so a
                        // message carrying key 7 twice fails instead of overwriting. The loop
                        // keeps consuming headers while the next field is still 3.
                        // `TryReadFieldHeader` consumes the header only on a match, so for example
                        // 3,3,6 reads two pairs and leaves field 6 to the outer switch.
                        do { var value = new global::System.Collections.Generic.KeyValuePair<int, int>(); var tok = ProtoReader.StartSubItem(source); value = Read(value, source); ProtoReader.EndSubItem(tok, source); ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, int>>)progress).Add(value);} while (source.TryReadFieldHeader(progressField));
                        // The property is assigned only when a new dictionary was created here. If
                        // `Progress` was null, a new map is built and set. If it already existed,
                        // the entries were added to it in place and the setter is not called.
                        originalProgress = progress == originalProgress ? null : progress;
                        if (originalProgress != null) {instance.Progress = originalProgress;}
                        break;
                    case 4:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        var pass = instance.Pass;
                        var originalPass = pass;
                        // Same map pattern as field 3, but keyed by the `AchievementType` enum.
                        // The key decoding is done by the `KeyValuePair<AchievementType, int>`
                        // overload of `Read`.
                        if(pass == null) {pass = new global::System.Collections.Generic.Dictionary<global::TorneVik.Common.AchievementType, int>();}
                        int passField = source.FieldNumber;
                        do { var value = new global::System.Collections.Generic.KeyValuePair<global::TorneVik.Common.AchievementType, int>(); var tok = ProtoReader.StartSubItem(source); value = Read(value, source); ProtoReader.EndSubItem(tok, source); ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<global::TorneVik.Common.AchievementType, int>>)pass).Add(value);} while (source.TryReadFieldHeader(passField));
                        originalPass = pass == originalPass ? null : pass;
                        if (originalPass != null) {instance.Pass = originalPass;}
                        break;
                    case 5:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        var complete = instance.Complete;
                        var originalComplete = complete;
                        // Map from int to `DateTime`; each value is decoded inside the pair's own
                        // `Read` overload, so this case only manages the dictionary and the repeat
                        // loop.
                        if(complete == null) {complete = new global::System.Collections.Generic.Dictionary<int, global::System.DateTime>();}
                        int completeField = source.FieldNumber;
                        do { var value = new global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>(); var tok = ProtoReader.StartSubItem(source); value = Read(value, source); ProtoReader.EndSubItem(tok, source); ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, global::System.DateTime>>)complete).Add(value);} while (source.TryReadFieldHeader(completeField));
                        originalComplete = complete == originalComplete ? null : complete;
                        if (originalComplete != null) {instance.Complete = originalComplete;}
                        break;
                    case 6:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.Version = source.ReadInt32();
                        break;
                    case 7:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.StarsInInventory = source.ReadInt32();
                        break;
                    case 8:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.TotalStarsPossible = source.ReadInt32();
                        break;
                    case 9:
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        instance.MetaAchievementProgressPercentage = source.ReadInt32();
                        break;
                    default:
                     // Unknown field numbers are skipped rather than rejected, so messages that
                     // carry extra fields still decode. The skip still creates the instance, so a
                     // message made only of unknown fields yields a non-null object.
                     if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            // A message with no fields at all still returns a fresh default object rather than
            // null.
            if(instance == null) { instance = new global::TorneVik.Common.UserAchievementsV4Dto(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes the single `CurrentXP` value as a varint on field 1.
        /// </summary>
        private static void Write(global::TorneVik.Common.XpChangedEvent instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Subclasses are rejected because only the declared type's own members are written,
            // and any extra state in a subtype would be silently dropped.
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.XpChangedEvent))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.XpChangedEvent), ((object)instance).GetType());
            }
            long currentXP = instance.CurrentXP;
            // The header and value are always written, even when the value is 0, so field 1 is
            // present in every encoded event.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(currentXP, dest);
        }

        /// <summary>
        /// Reads field 1 as int64 into `CurrentXP`; an empty message gives a new event whose
        /// `CurrentXP` keeps its default.
        /// </summary>
        private static global::TorneVik.Common.XpChangedEvent Read(global::TorneVik.Common.XpChangedEvent instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.XpChangedEvent(); ProtoReader.NoteObject(instance, source); }
                        instance.CurrentXP = source.ReadInt64();
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.XpChangedEvent(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.XpChangedEvent(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes `ChannelName` on field 1 and `SocketId` on field 2 as length-delimited strings.
        /// </summary>
        private static void Write(global::TorneVik.Common.PusherAuthRequest instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.PusherAuthRequest))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.PusherAuthRequest), ((object)instance).GetType());
            }
            string channelName = instance.ChannelName;
            // A null string is omitted entirely rather than written as empty, so on read the
            // property keeps whatever value the object already had.
            if(channelName != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(channelName, dest);
            }
            string socketId = instance.SocketId;
            if(socketId != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(socketId, dest);
            }
        }

        /// <summary>
        /// Decodes fields 1 and 2 into `ChannelName` and `SocketId`; other fields are skipped.
        /// </summary>
        private static global::TorneVik.Common.PusherAuthRequest Read(global::TorneVik.Common.PusherAuthRequest instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthRequest(); ProtoReader.NoteObject(instance, source); }
                        // Only a non-null result replaces the current value; the same pattern is
                        // used for `SocketId` below.
                        string __assign1 = source.ReadString();if (__assign1 != null) {instance.ChannelName = __assign1;}
                        break;
                    case 2:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthRequest(); ProtoReader.NoteObject(instance, source); }
                        string __assign2 = source.ReadString();if (__assign2 != null) {instance.SocketId = __assign2;}
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthRequest(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.PusherAuthRequest(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes `Auth` on field 1 and `ChannelData` on field 2, each only when non-null.
        /// </summary>
        private static void Write(global::TorneVik.Common.PusherAuthResponse instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.PusherAuthResponse))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.PusherAuthResponse), ((object)instance).GetType());
            }
            string auth = instance.Auth;
            if(auth != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(auth, dest);
            }
            string channelData = instance.ChannelData;
            if(channelData != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(channelData, dest);
            }
        }

        /// <summary>
        /// Mirror of the writer above: field 1 goes to `Auth` and field 2 to `ChannelData`. Each is
        /// assigned only when the read string is non-null.
        /// </summary>
        private static global::TorneVik.Common.PusherAuthResponse Read(global::TorneVik.Common.PusherAuthResponse instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthResponse(); ProtoReader.NoteObject(instance, source); }
                        string __assign1 = source.ReadString();if (__assign1 != null) {instance.Auth = __assign1;}
                        break;
                    case 2:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthResponse(); ProtoReader.NoteObject(instance, source); }
                        string __assign2 = source.ReadString();if (__assign2 != null) {instance.ChannelData = __assign2;}
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.PusherAuthResponse(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.PusherAuthResponse(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Envelope layout: `Error` on field 1 as a sub-message, `IsSuccess` on field 2, `Trace` on
        /// field 3, and the payload on field 101. The base `Response` members are reached through a
        /// cast to the non-generic `Response`.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse> instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>), ((object)instance).GetType());
            }
            // Written only when an error object is present, so a successful response usually
            // carries no field 1.
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)instance).Error;
            if(error != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var __inst1 = error;
                // `StartSubItem` and `EndSubItem` bracket the nested write so the error's bytes
                // get the length prefix that a length-delimited field needs; they must stay paired
                // around the `Write` call.
                var tok1 = ProtoWriter.StartSubItem(__inst1, dest);
                Write(__inst1, dest);
                ProtoWriter.EndSubItem(tok1, dest);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)instance).IsSuccess;
            // Always emitted, so a `false` result is still explicit on the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = ((global::TorneVik.Common.Response)instance).Trace;
            if(trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(trace, dest);
            }
            global::TorneVik.Common.PusherAuthResponse data = instance.Data;
            if(data != null)
            {
                // The payload is written as a nested `PusherAuthResponse` message on field 101,
                // and only when `Data` is non-null.
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                var __inst2 = data;
                var tok2 = ProtoWriter.StartSubItem(__inst2, dest);
                Write(__inst2, dest);
                ProtoWriter.EndSubItem(tok2, dest);
            }
        }

        /// <summary>
        /// Decodes the envelope written above; field 101 recurses into the `PusherAuthResponse`
        /// reader inside a sub-item.
        /// </summary>
        private static global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse> instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
                        // The current `Error` is handed to `Read` so the nested reader can fill an
                        // existing object. The result is assigned back only when it is non-null.
                        var error = ((global::TorneVik.Common.Response)instance).Error;var errorToken = ProtoReader.StartSubItem(source);error = Read(error, source);ProtoReader.EndSubItem(errorToken, source);if (error != null) {((global::TorneVik.Common.Response)instance).Error = error;}
                        break;
                    case 2:
                     if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
                        // Booleans are read as varints; unlike the string and object fields, the
                        // value is assigned unconditionally.
                        bool __assign7 = source.ReadBoolean();((global::TorneVik.Common.Response)instance).IsSuccess = __assign7;
                        break;
                    case 3:
                     if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
                        string __assign8 = source.ReadString();if (__assign8 != null) {((global::TorneVik.Common.Response)instance).Trace = __assign8;}
                        break;
                    case 101:
                     if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
                        // Same merge pattern for the payload. The existing `Data`, if any, is
                        // passed to the `PusherAuthResponse` reader, which fills it in place or
                        // creates a new one when it is null.
                        var data = instance.Data;var dataToken = ProtoReader.StartSubItem(source);data = Read(data, source);ProtoReader.EndSubItem(dataToken, source);if (data != null) {instance.Data = data;}
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.Response<global::TorneVik.Common.PusherAuthResponse>(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes one matched user: `UserId` on field 1, the nested `UserLoginInfo` on field 2 and
        /// `UserInfo` on field 3, and `LastActivityDate` on field 4.
        /// </summary>
        private static void Write(global::TorneVik.Common.AutoLoginMatchedUserDto instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.AutoLoginMatchedUserDto))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.AutoLoginMatchedUserDto), ((object)instance).GetType());
            }
            // `UserId` is written unconditionally, including 0.
            int userId = instance.UserId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(userId, dest);
            global::TorneVik.Common.UserLoginResponse userLoginInfo = instance.UserLoginInfo;
            if(userLoginInfo != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var __inst1 = userLoginInfo;
                var tok1 = ProtoWriter.StartSubItem(__inst1, dest);
                Write(__inst1, dest);
                ProtoWriter.EndSubItem(tok1, dest);
            }
            global::TorneVik.Common.UserInfo userInfo = instance.UserInfo;
            if(userInfo != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                var __inst2 = userInfo;
                var tok2 = ProtoWriter.StartSubItem(__inst2, dest);
                Write(__inst2, dest);
                ProtoWriter.EndSubItem(tok2, dest);
            }
            System.DateTime lastActivityDate = instance.LastActivityDate;
            // The date is always written, with a length-delimited header, because
            // `BclHelpers.WriteDateTime` encodes a `DateTime` as a small nested message rather
            // than as a scalar.
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(lastActivityDate, dest);
        }

        /// <summary>
        /// Reads the four fields written above. The nested login and user info objects are merged
        /// into existing values when present.
        /// </summary>
        private static global::TorneVik.Common.AutoLoginMatchedUserDto Read(global::TorneVik.Common.AutoLoginMatchedUserDto instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
                        int __assign113 = source.ReadInt32();instance.UserId = __assign113;
                        break;
                    case 2:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
                        // The nested login info is read inside its own sub-item and assigned back
                        // only when `Read` returns a non-null object.
                        var userLoginInfo = instance.UserLoginInfo;var loginToken = ProtoReader.StartSubItem(source);userLoginInfo = Read(userLoginInfo, source);ProtoReader.EndSubItem(loginToken, source);if (userLoginInfo != null) {instance.UserLoginInfo = userLoginInfo;}
                        break;
                    case 3:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
                        var userInfo = instance.UserInfo;var userInfoToken = ProtoReader.StartSubItem(source);userInfo = Read(userInfo, source);ProtoReader.EndSubItem(userInfoToken, source);if (userInfo != null) {instance.UserInfo = userInfo;}
                        break;
                    case 4:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
                        // `BclHelpers.ReadDateTime` decodes the nested date message and handles
                        // its own sub-item, so no `StartSubItem` is needed here.
                        System.DateTime __assign122 = ProtoBuf.BclHelpers.ReadDateTime(source);instance.LastActivityDate = __assign122;
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.AutoLoginMatchedUserDto(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Writes `MatchingUsers` as a repeated field 1, one length-delimited sub-message per user.
        /// </summary>
        private static void Write(global::TorneVik.Common.AutoLoginResponse instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.AutoLoginResponse))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.AutoLoginResponse), ((object)instance).GetType());
            }
            global::System.Collections.Generic.List<global::TorneVik.Common.AutoLoginMatchedUserDto> matchingUsers = instance.MatchingUsers;
            if((matchingUsers != null))
            {
                // Each element gets its own header, so a list of three users produces three
                // field-1 entries. A null list writes nothing, and so does an empty one, which
                // makes the two cases indistinguishable after a round trip.
                foreach(var item in matchingUsers)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }

        /// <summary>
        /// Rebuilds `MatchingUsers` from every field-1 entry in the message.
        /// </summary>
        private static global::TorneVik.Common.AutoLoginResponse Read(global::TorneVik.Common.AutoLoginResponse instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginResponse(); ProtoReader.NoteObject(instance, source); }
                        // Each element is read with a null target, so every user is a freshly
                        // created object. Entries are appended to the existing list when there is
                        // one, and the consecutive-header loop matches the map reads above. The
                        // list is assigned back only when it was created here.
                        var matchingUsers = instance.MatchingUsers;var originalUsers = matchingUsers;if (matchingUsers == null) {matchingUsers = new global::System.Collections.Generic.List<global::TorneVik.Common.AutoLoginMatchedUserDto>();}int usersField = source.FieldNumber;do { var userToken = ProtoReader.StartSubItem(source);var user = Read((global::TorneVik.Common.AutoLoginMatchedUserDto)null, source);ProtoReader.EndSubItem(userToken, source);matchingUsers.Add(user);} while (source.TryReadFieldHeader(usersField));originalUsers = matchingUsers == originalUsers ? null : matchingUsers;if (originalUsers != null) {instance.MatchingUsers = originalUsers;}
                        break;
                    default:
                     if(instance == null) { instance = new global::TorneVik.Common.AutoLoginResponse(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            if(instance == null) { instance = new global::TorneVik.Common.AutoLoginResponse(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Same envelope layout as the `PusherAuthResponse` variant: `Error` on 1, `IsSuccess` on
        /// 2, `Trace` on 3, and the payload on 101.
        /// </summary>
        private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.AutoLoginResponse> instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)instance).GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.AutoLoginResponse>))
            {
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.AutoLoginResponse>), ((object)instance).GetType());
            }
            global::TorneVik.Common.Error error = ((global::TorneVik.Common.Response)instance).Error;
            if(error != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var __inst1 = error;
                var tok1 = ProtoWriter.StartSubItem(__inst1, dest);
                Write(__inst1, dest);
                ProtoWriter.EndSubItem(tok1, dest);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)instance).IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isSuccess, dest);
            string trace = ((global::TorneVik.Common.Response)instance).Trace;
            if(trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(trace, dest);
            }
            // The payload is written as a nested message on field 101 through the
            // `AutoLoginResponse` writer, so its users end up nested two sub-items deep.
            global::TorneVik.Common.AutoLoginResponse data = instance.Data;
            if(data != null)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                var __inst2 = data;
                var tok2 = ProtoWriter.StartSubItem(__inst2, dest);
                Write(__inst2, dest);
                ProtoWriter.EndSubItem(tok2, dest);
            }
        }
    }
}

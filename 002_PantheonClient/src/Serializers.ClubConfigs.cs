/*
 * Converts three data types to and from the protocol buffers wire format by hand, inside a
 * TypeModel subclass: reward inbox messages are read, device targets are both written and read,
 * and club configuration is written. Readers loop over field headers until the reader reports no
 * more fields. They dispatch on the field number, create the target object lazily and register it
 * with NoteObject, and skip numbers they do not handle. Writers first check the exact runtime
 * type, then emit each field's header followed by its value in ascending field-number order,
 * leaving out null references. Nested values go through other Read and Write overloads of this
 * class, each wrapped in a StartSubItem/EndSubItem pair that bounds the nested message.
 */
using System;
using TorneVik.Common;
using TorneVik.Common.Modules.Device;
using ProtoBuf;
using System.Collections.Generic;
using TorneVik.Common.Modules.Clubs;
using TorneVik.Common.Modules.Inbox;
using Pantheon.Common;

// ReSharper disable once CheckNamespace
namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills the given instance from the current message, or creates one if the caller passed
        /// null, and returns it. A message with no fields still yields a fresh empty object, so the
        /// result is never null. Fields may arrive in any order and may repeat: scalar fields keep
        /// the last value seen, while the Rewards list and the DisplayDetails map keep growing.
        /// </summary>
        private static RewardMessageDtoV2 Read(global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
            // which ends the loop. A positive value is the field number whose payload must be
            // consumed before the next header is read.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    // Every branch repeats this lazy creation so the object exists before any
                    // property is set. NoteObject hands the new object to the reader before any of
                    // its fields are filled in.
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    string obj = source.ReadString();
                    // A null string is not assigned, so the existing Id stays. An empty string
                    // from the wire is not null and is assigned as is.
                    if (obj != null)
                        instance.Id = obj;
                }
                else if (num == 2)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    // BclHelpers decodes the library's encoding of a DateTime and consumes the
                    // whole field. The value is assigned unconditionally because a DateTime cannot
                    // be null.
                    DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                    instance.Timestamp = dateTime;
                }
                else if (num == 3)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    string obj = source.ReadString();
                    if (obj != null)
                        instance.Title = obj;
                }
                else if (num == 4)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    string obj = source.ReadString();
                    if (obj != null)
                        instance.Description = obj;
                }
                else if (num == 5)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    string obj = source.ReadString();
                    if (obj != null)
                        instance.ThumbnailUrl = obj;
                }
                else if (num == 6)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    // Starts from the list already on the instance, so entries are appended rather
                    // than replaced. isDef16 keeps that original reference for the check after the
                    // loop.
                    List<LineItemAdjustmentDto> obj = instance.Rewards;
                    List<LineItemAdjustmentDto> isDef16 = obj;
                    if (obj == null)
                        obj = new List<LineItemAdjustmentDto>();
                    // Consecutive entries of a repeated field share this number. The do-while
                    // reads one entry, then TryReadFieldHeader consumes the next header only if it
                    // has the same number, leaving any other header for the outer loop. If field 6
                    // appears again later, this branch runs again and appends to the list now on
                    // the instance.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        List<LineItemAdjustmentDto> lineItemAdjustmentDtoList = obj;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each entry is length-delimited. StartSubItem limits reading to that
                        // entry's bytes, the nested Read builds a new LineItemAdjustmentDto from a
                        // null instance, and EndSubItem closes the limit before the entry is
                        // added.
                        LineItemAdjustmentDto adjustmentDto = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        lineItemAdjustmentDtoList.Add(adjustmentDto);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // When the original list was reused, its entries were added in place and the
                    // instance already holds them, so the assignment is skipped. Only a newly
                    // created list is assigned. Example: Rewards is null on entry and three
                    // entries are read, so a new list of three is assigned.
                    if (isDef16 == obj)
                        obj = null;
                    if (obj != null)
                        instance.Rewards = obj;
                }
                else if (num == 7)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    // The current ItemType is handed to the nested reader as its starting
                    // instance. A null result leaves the existing value untouched.
                    RewardInboxItemTypeV2 rewardInboxItemTypeV2 = instance.ItemType;
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    RewardInboxItemTypeV2 inboxItemTypeV2 = Read(rewardInboxItemTypeV2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    RewardInboxItemTypeV2 obj = inboxItemTypeV2;
                    if (obj != null)
                        instance.ItemType = obj;
                }
                else if (num == 8)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    // Map entries are read like the Rewards list. The existing dictionary is
                    // reused if present, and each entry arrives as its own length-delimited
                    // key/value sub-message, read starting from a default pair.
                    Dictionary<string, string> obj = instance.DisplayDetails;
                    Dictionary<string, string> isDef16 = obj;
                    if (obj == null)
                        obj = new Dictionary<string, string>();
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        Dictionary<string, string> dictionary = obj;
                        KeyValuePair<string, string> instance1 = new KeyValuePair<string, string>();
                        KeyValuePair<string, string> instance2 = instance1;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        KeyValuePair<string, string> keyValuePair = Read(instance2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // Dictionary.Add throws ArgumentException for a key that is already
                        // present, whether it came twice from the wire or was already in the
                        // instance's dictionary before reading. A null key in an entry makes Add
                        // throw ArgumentNullException.
                        dictionary.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    if (isDef16 == obj)
                        obj = null;
                    if (obj != null)
                        instance.DisplayDetails = obj;
                }
                else
                {
                    // Unknown field numbers are skipped by SkipField using the wire type from the
                    // header. The object is still created first, so the result is non-null.
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                        global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                        instance = messageDtoV2;
                    }
                    source.SkipField();
                }
            }
            // Reached when the message had no fields at all, so an empty payload still produces an
            // empty, registered object.
            if (object.ReferenceEquals(instance, (object)null))
            {
                global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2 messageDtoV2 = new global::TorneVik.Common.Modules.Inbox.RewardMessageDtoV2();
                global::ProtoBuf.ProtoReader.NoteObject((object)messageDtoV2, source);
                instance = messageDtoV2;
            }
            return instance;
        }

        /// <summary>
        /// Writes a TargetDto as fields 1 to 5 in number order. Bundle and the two client versions
        /// are omitted when null. Platform and Store are always written, even at their zero values.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Device.TargetDto instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted; a derived type goes to ThrowUnexpectedSubtype. A
            // null instance fails here already, because GetType is called on it.
            if (instance.GetType() != typeof(global::TorneVik.Common.Modules.Device.TargetDto))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Device.TargetDto), instance.GetType());
            string bundle = instance.Bundle;
            if (bundle != null)
            {
                // Wire type String means length-prefixed. For field 1 the header is (1 << 3) | 2 =
                // 10, followed by the byte length and the UTF-8 bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(bundle, dest);
            }
            ClientVersion minimumClientVersion = instance.MinimumClientVersion;
            if (minimumClientVersion != null)
            {
                // Nested messages also use the length-prefixed wire type. StartSubItem receives
                // the object being written, and EndSubItem completes the length prefix once
                // Write(ClientVersion) has finished.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)minimumClientVersion, dest);
                Write(minimumClientVersion, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            ClientVersion maximumClientVersion = instance.MaximumClientVersion;
            if (maximumClientVersion != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)maximumClientVersion, dest);
                Write(maximumClientVersion, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            Platform platform = instance.Platform;
            // The header is written before the value is matched, so an unlisted Platform value
            // reaches ThrowEnumException after the header is already in dest. For field 4 with
            // wire type Variant, the header is (4 << 3) | 0 = 32.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            // Each enum member maps to a fixed wire number. These numbers must match the switch in
            // the TargetDto reader below, or values change meaning on a round trip. The numbers
            // are not all consecutive: PSVita is 16 and Unity is 100. A value outside the list
            // goes to ThrowEnumException.
            switch (platform)
            {
                case Platform.Unknown:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case Platform.IOS:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case Platform.Android:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case Platform.Web:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                case Platform.Facebook:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                    break;
                case Platform.Windows:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                    break;
                case Platform.WindowsPhone:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                    break;
                case Platform.Xbox:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                    break;
                case Platform.XboxOne:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                    break;
                case Platform.PS3:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                    break;
                case Platform.PS4:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                    break;
                case Platform.UnityWindows:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                    break;
                case Platform.UnityOSX:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                    break;
                case Platform.UnityWebPlayer:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, dest);
                    break;
                case Platform.PSVita:
                    global::ProtoBuf.ProtoWriter.WriteInt32(16, dest);
                    break;
                case Platform.UnityWindowsMetro:
                    global::ProtoBuf.ProtoWriter.WriteInt32(17, dest);
                    break;
                case Platform.Unity:
                    global::ProtoBuf.ProtoWriter.WriteInt32(100, dest);
                    break;
                case global::TorneVik.Common.Platform.Dev:
                    global::ProtoBuf.ProtoWriter.WriteInt32(999999, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)platform);
                    break;
            }
            global::TorneVik.Common.PlatformStore platformStore = instance.Store;
            // Store follows the same pattern as field 4, with six members numbered 0 to 5. None at
            // 0 is still written, not omitted.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            switch (platformStore)
            {
                case PlatformStore.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case PlatformStore.AmazonWindows:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case PlatformStore.GooglePlay:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case PlatformStore.iTunes:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                case PlatformStore.XBoxStore:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                    break;
                case PlatformStore.WindowsStore:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)platformStore);
                    break;
            }
        }

        /// <summary>
        /// Uses the same lazy-create and field-dispatch loop as the reward reader and returns a
        /// non-null TargetDto. Fields absent from the payload leave the instance's current values
        /// in place, so passing an existing object merges the message into it.
        /// </summary>
        private static TargetDto Read(global::TorneVik.Common.Modules.Device.TargetDto instance, global::ProtoBuf.ProtoReader source)
        {
            // Both enum locals start at their zero value and are assigned only from the switches
            // below. They reach the instance only when field 4 or field 5 is actually present.
            global::TorneVik.Common.Platform platform = new global::TorneVik.Common.Platform();
            global::TorneVik.Common.PlatformStore platformStore = new global::TorneVik.Common.PlatformStore();
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num == 1)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    string obj = source.ReadString();
                    if (obj != null)
                        instance.Bundle = obj;
                }
                else if (num == 2)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    // The existing MinimumClientVersion is handed to the nested reader as its
                    // starting instance. Only a non-null result replaces it.
                    ClientVersion clientVersion = instance.MinimumClientVersion;
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    ClientVersion version = Read(clientVersion, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    ClientVersion obj = version;
                    if (obj != null)
                        instance.MinimumClientVersion = obj;
                }
                else if (num == 3)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    ClientVersion clientVersion = instance.MaximumClientVersion;
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    ClientVersion version = Read(clientVersion, source);
                    // Field 3 uses the same rule for MaximumClientVersion: only a non-null result
                    // from the nested reader replaces it.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    ClientVersion obj = version;
                    if (obj != null)
                        instance.MaximumClientVersion = obj;
                }
                else if (num == 4)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    // Reads the wire number and maps it back to a Platform member, the inverse of
                    // the writer's switch. For example, 100 becomes Platform.Unity and 2 becomes
                    // Platform.Android. A number not in the list, such as 14, goes to
                    // ThrowEnumException with the Platform type and the raw value.
                    int value = source.ReadInt32();
                    switch (value)
                    {
                        case 0:
                            platform = Platform.Unknown;
                            break;
                        case 1:
                            platform = Platform.IOS;
                            break;
                        case 2:
                            platform = Platform.Android;
                            break;
                        case 3:
                            platform = Platform.Web;
                            break;
                        case 4:
                            platform = Platform.Facebook;
                            break;
                        case 5:
                            platform = Platform.Windows;
                            break;
                        case 6:
                            platform = Platform.WindowsPhone;
                            break;
                        case 7:
                            platform = Platform.Xbox;
                            break;
                        case 8:
                            platform = Platform.XboxOne;
                            break;
                        case 9:
                            platform = Platform.PS3;
                            break;
                        case 10:
                            platform = Platform.PS4;
                            break;
                        case 11:
                            platform = Platform.UnityWindows;
                            break;
                        case 12:
                            platform = Platform.UnityOSX;
                            break;
                        case 13:
                            platform = Platform.UnityWebPlayer;
                            break;
                        case 16:
                            platform = Platform.PSVita;
                            break;
                        case 17:
                            platform = Platform.UnityWindowsMetro;
                            break;
                        case 100:
                            platform = Platform.Unity;
                            break;
                        case 999999:
                            platform = global::TorneVik.Common.Platform.Dev;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::TorneVik.Common.Platform), value);
                            break;
                    }
                    // The value is assigned each time field 4 is read, so if the field repeats,
                    // the last occurrence wins.
                    Platform local = platform;
                    instance.Platform = local;
                }
                else if (num == 5)
                {
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    // Store numbers 0 to 5 map back to PlatformStore members. Any other number,
                    // including a negative one, goes to ThrowEnumException.
                    int value = source.ReadInt32();
                    switch (value)
                    {
                        case 0:
                            platformStore = PlatformStore.None;
                            break;
                        case 1:
                            platformStore = PlatformStore.AmazonWindows;
                            break;
                        case 2:
                            platformStore = PlatformStore.GooglePlay;
                            break;
                        case 3:
                            platformStore = PlatformStore.iTunes;
                            break;
                        case 4:
                            platformStore = PlatformStore.XBoxStore;
                            break;
                        case 5:
                            platformStore = PlatformStore.WindowsStore;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::TorneVik.Common.PlatformStore), value);
                            break;
                    }
                    PlatformStore local = platformStore;
                    instance.Store = local;
                }
                else
                {
                    // Skipping unknown numbers lets this reader of five fields consume a payload
                    // that carries more.
                    if (object.ReferenceEquals(instance, (object)null))
                    {
                        global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                        global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                        instance = targetDto;
                    }
                    source.SkipField();
                }
            }
            // An empty payload yields a new TargetDto with its constructor's defaults.
            if (object.ReferenceEquals(instance, (object)null))
            {
                global::TorneVik.Common.Modules.Device.TargetDto targetDto = new global::TorneVik.Common.Modules.Device.TargetDto();
                global::ProtoBuf.ProtoReader.NoteObject((object)targetDto, source);
                instance = targetDto;
            }
            return instance;
        }

        /// <summary>
        /// Writes a ClubConfigsDto as fields 1 to 17 in number order. Every int field is written
        /// even when it is zero, so a reader always sees an explicit value. Only the two strings
        /// and the bonus rewards dictionary can be absent, when they are null.
        /// </summary>
        private static void Write(global::TorneVik.Common.Modules.Clubs.ClubConfigsDto instance, ProtoWriter dest)
        {
            // As in the TargetDto writer, a null instance fails at GetType, and a derived type is
            // rejected.
            if (instance.GetType() != typeof(global::TorneVik.Common.Modules.Clubs.ClubConfigsDto))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Modules.Clubs.ClubConfigsDto), instance.GetType());
            int maxMemberCapacity = instance.MaxMemberCapacity;
            // A Variant int takes one byte for 0 to 127 and two bytes for 128 to 16383. For
            // example, MaxMemberCapacity 50 is written as the header byte 8 followed by the byte
            // 50. A negative value is sign-extended and takes ten bytes.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxMemberCapacity, dest);
            int searchSetSize = instance.SearchSetSize;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(searchSetSize, dest);
            int maxCoLeaders = instance.MaxCoLeaders;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxCoLeaders, dest);
            string costCurrency = instance.CostCurrency;
            if (costCurrency != null)
            {
                // For field 4 with wire type String, the header is (4 << 3) | 2 = 34. A null
                // currency writes nothing, while an empty string writes the header and a zero
                // length.
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(costCurrency, dest);
            }
            int creationCost = instance.CreationCost;
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(creationCost, dest);
            int premiumImageCost = instance.PremiumImageCost;
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(premiumImageCost, dest);
            int maximumLevel = instance.MaximumLevel;
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maximumLevel, dest);
            string defaultImage = instance.DefaultImage;
            if (defaultImage != null)
            {
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(defaultImage, dest);
            }
            int activityPercent = instance.ActivityPercent;
            ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(activityPercent, dest);
            int activityDays = instance.ActivityDays;
            ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(activityDays, dest);
            int joinRandomRetries = instance.JoinRandomRetries;
            ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(joinRandomRetries, dest);
            int findUnassignedBotRetries = instance.FindUnassignedBotRetries;
            ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(findUnassignedBotRetries, dest);
            int botDemotionInterval = instance.BotDemotionInterval;
            ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(botDemotionInterval, dest);
            int reserveFreeSlots = instance.ReserveFreeSlots;
            ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(reserveFreeSlots, dest);
            int storePurchaseTeamBonus = instance.StorePurchaseTeamBonusMinPrice;
            ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(storePurchaseTeamBonus, dest);
            // The map is written as repeated field 16, one length-delimited entry per pair, in the
            // dictionary's enumeration order. An empty dictionary writes nothing, the same as
            // null. The header for field 16 no longer fits in one byte: (16 << 3) | 2 = 130,
            // written as the varint bytes 0x82 0x01.
            Dictionary<string, int> dictionary = instance.StorePurchaseTeamBonusRewards;
            if (dictionary != null)
            {
                // The struct enumerator is used directly inside try/finally, so it is disposed
                // even if writing an entry throws.
                Dictionary<string, int>.Enumerator enumerator = dictionary.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, int> current = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                        // StartSubItem is passed null instead of the pair, which is a struct.
                        // Write(KeyValuePair<string, int>) emits the key and value inside the
                        // entry, and EndSubItem completes its length prefix.
                        SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
                        Write(current, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }

            // Field 17 is written after all the map entries, so the fields stay in ascending
            // number order on the wire.
            int membersOnlineThresholdMinutes = instance.MembersOnlineThresholdMinutes;
            ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(membersOnlineThresholdMinutes, dest);
        }
    }
}

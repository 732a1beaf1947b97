/*
 * Converts three message types to and from the protocol buffers wire format, using protobuf-net's
 * ProtoWriter and ProtoReader: an event record, a list response holding sections, marquees, events
 * and string keys, and an envelope that wraps the list response with an error, a success flag and
 * a trace. Each type has a Write that emits its fields in ascending field-number order, and a Read
 * that loops over field headers until the reader reports the end of the message. Nesting flows
 * downward: the envelope carries the list response inside field 101, the list response carries
 * each event as a length-delimited sub-item, and each event carries its rewards the same way. Each
 * Read merges into any instance passed in, creates one only when none is given, and never returns
 * null.
 */
namespace Pantheon.Client
{
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using TorneVik.Client.Purchasing;
    using TorneVik.Client.Services;
    using TorneVik.Common;

    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Emits all 21 EventModel fields in field-number order. Numbers, DateTimes, booleans and
        /// both enums are written every time, even when zero, false or DateTime.MinValue. Strings
        /// and the reward list are written only when non-null. The caller must already have written
        /// this message's own header and opened its sub-item; the Events loop in the EventsResponse
        /// Write does this.
        /// </summary>
        static void Write(TorneVik.Common.EventModel model, ProtoWriter writer)
        {
            // Only the exact EventModel type is accepted. A derived instance throws here before
            // any bytes are written, because its extra members have no field numbers in this
            // layout.
            if ((model.GetType() != typeof(TorneVik.Common.EventModel))) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.EventModel), model.GetType()); }
            int id = model.Id;
            // Field 1 uses a one-byte header, (1 << 3) | 0 = 0x08. For example, an Id of 7 goes
            // out as 0x08 0x07. An Id of 0 is still written, as 0x08 0x00.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
            int order = model.Order;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(order, writer);
            System.DateTime startTime = model.StartTime;
            // DateTime values go out as length-delimited nested messages through BclHelpers, which
            // is why the header uses WireType.String rather than Variant. The matching Read
            // decodes them with BclHelpers.ReadDateTime.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            BclHelpers.WriteDateTime(startTime, writer);
            System.DateTime endTime = model.EndTime;
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            BclHelpers.WriteDateTime(endTime, writer);
            string iconUrl = model.IconUrl;
            // A null string writes nothing at all, so the reader leaves that property at whatever
            // value its target object already holds. An empty string is still written, as a
            // zero-length value.
            if ((null != iconUrl))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(iconUrl, writer);
            }
            TorneVik.Common.EventCategory category = model.Category;
            // The category wire value comes from this switch, not from the C# enum's numeric
            // value. Renumbering the enum does not change the bytes, but a new member needs a case
            // here and in Read, or it throws.
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            switch (category)
            {
                case TorneVik.Common.EventCategory.Bonus:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case TorneVik.Common.EventCategory.BuddyEvent:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case TorneVik.Common.EventCategory.Challenge:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                case TorneVik.Common.EventCategory.Completionist:
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                case TorneVik.Common.EventCategory.DailySpin:
                    ProtoWriter.WriteInt32(4, writer);
                    break;
                case TorneVik.Common.EventCategory.GlobalChase:
                    ProtoWriter.WriteInt32(5, writer);
                    break;
                // Any value outside the six named members, such as an integer cast to
                // EventCategory, throws here. By then the field-6 header has already been emitted,
                // so the writer's output is incomplete.
                default:
                    ProtoWriter.ThrowEnumException(writer, category);
                    break;
            }
            // Fields 7 through 14 repeat the same optional-string rule: each one is emitted with
            // its own header only when the property is non-null.
            string title = model.Title;
            if ((null != title))
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(title, writer);
            }
            string subtitle = model.Subtitle;
            if ((null != subtitle))
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(subtitle, writer);
            }
            string buttonText = model.ButtonText;
            if ((null != buttonText))
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString(buttonText, writer);
            }
            string deepLinkUrl = model.DeepLinkUrl;
            if ((null != deepLinkUrl))
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                ProtoWriter.WriteString(deepLinkUrl, writer);
            }
            string detailsPageDescription = model.DetailsPageDescription;
            if ((null != detailsPageDescription))
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                ProtoWriter.WriteString(detailsPageDescription, writer);
            }
            string detailsPageButtonText = model.DetailsPageButtonText;
            if ((null != detailsPageButtonText))
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                ProtoWriter.WriteString(detailsPageButtonText, writer);
            }
            string detailsPageButtonDeepLinkUrl = model.DetailsPageButtonDeepLinkUrl;
            if ((null != detailsPageButtonDeepLinkUrl))
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                ProtoWriter.WriteString(detailsPageButtonDeepLinkUrl, writer);
            }
            string detailsPageImageUrl = model.DetailsPageImageUrl;
            if ((null != detailsPageImageUrl))
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                ProtoWriter.WriteString(detailsPageImageUrl, writer);
            }
            // Rewards are written as a repeated field, not packed. Each element gets its own
            // field-15 header, (15 << 3) | 2 = 0x7A, followed by a length-prefixed sub-message.
            System.Collections.Generic.List<TorneVik.Common.RewardModel> rewards = model.Rewards;
            // A null list and an empty list both produce no bytes, so a reader cannot tell them
            // apart.
            if ((null != rewards))
            {
                System.Collections.Generic.List<TorneVik.Common.RewardModel> rewardList = rewards;
                System.Collections.Generic.List<TorneVik.Common.RewardModel>.Enumerator rewardEnumerator = rewardList.GetEnumerator();
                while ((rewardEnumerator.MoveNext() == true))
                {
                    TorneVik.Common.RewardModel reward = rewardEnumerator.Current;
                    ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested message so that the writer
                    // can fill in its length prefix. Each StartSubItem must be closed by the
                    // EndSubItem with the same token before the next field is written.
                    SubItemToken rewardToken = ProtoWriter.StartSubItem(reward, writer);
                    // The nested encoding is delegated to the RewardModel overload of Write in
                    // this class.
                    Write(reward, writer);
                    ProtoWriter.EndSubItem(rewardToken, writer);
                }
            }
            string metadata = model.Metadata;
            if ((null != metadata))
            {
                // Field 16 is the first field whose header needs two varint bytes: (16 << 3) | 2 =
                // 130, encoded as 0x82 0x01.
                ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                ProtoWriter.WriteString(metadata, writer);
            }
            bool showInSuggestedCell = model.ShowInSuggestedCell;
            // Booleans are written as a one-byte varint, 0 or 1, so false costs two bytes on the
            // wire, header included.
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(showInSuggestedCell, writer);
            bool hideFromEventLobby = model.HideFromEventLobby;
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(hideFromEventLobby, writer);
            string dlcKey = model.DlcKey;
            if ((null != dlcKey))
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                ProtoWriter.WriteString(dlcKey, writer);
            }
            int countdownWarningSeconds = model.CountdownWarningSeconds;
            // This field is written as a plain Int32 varint. Under the standard protobuf rule, a
            // negative value such as -5 takes ten bytes rather than one.
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(countdownWarningSeconds, writer);
            TorneVik.Common.ClientEffect clientEffect = model.ClientEffect;
            // Field 21's header is (21 << 3) | 0 = 168, sent as 0xA8 0x01. As with the category,
            // the value comes from the explicit mapping below: None is 0 and Snow is 1.
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            switch (clientEffect)
            {
                case TorneVik.Common.ClientEffect.None:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case TorneVik.Common.ClientEffect.Snow:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    // A ClientEffect outside None and Snow throws, after its header has already
                    // been written.
                    ProtoWriter.ThrowEnumException(writer, clientEffect);
                    break;
            }
            return;
        }
    
        /// <summary>
        /// Reads an EventModel sub-message field by field, until ReadFieldHeader returns 0 at the
        /// end of the current sub-item or stream. When model is non-null, fields are applied onto
        /// it, so absent fields keep their prior values and rewards are appended. When it is null,
        /// a new instance is created on the first field.
        /// </summary>
        static TorneVik.Common.EventModel Read(TorneVik.Common.EventModel model, ProtoReader reader)
        {
            // Both enum locals are declared outside the loop so the compiler sees them as
            // definitely assigned before use. Every path in their switches either assigns them or
            // throws, so their default values never reach the model.
            TorneVik.Common.EventCategory category = default(TorneVik.Common.EventCategory);
            TorneVik.Common.ClientEffect clientEffect = default(TorneVik.Common.ClientEffect);
            int fieldNumber;
            // Fields may arrive in any order and may repeat. A repeated scalar simply overwrites
            // the earlier value, so the last occurrence wins.
            while ((((fieldNumber = reader.ReadFieldHeader()) > 0)))
            {
                if ((fieldNumber == 1))
                {
                    // The instance is created lazily at the first field. NoteObject registers it
                    // with the reader, which protobuf-net uses for reference tracking. Each field
                    // branch repeats this check because any field may be the first to arrive.
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    // Id, Order and CountdownWarningSeconds are assigned directly. A value of 0 on
                    // the wire therefore overwrites any prior value, unlike an absent field.
                    int id = reader.ReadInt32();
                    model.Id = id;
                    continue;
                }
                if ((fieldNumber == 2))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    int order = reader.ReadInt32();
                    model.Order = order;
                    continue;
                }
                if ((fieldNumber == 3))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    // This reverses the BclHelpers DateTime encoding used by Write for fields 3
                    // and 4.
                    System.DateTime startTime = BclHelpers.ReadDateTime(reader);
                    model.StartTime = startTime;
                    continue;
                }
                if ((fieldNumber == 4))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    System.DateTime endTime = BclHelpers.ReadDateTime(reader);
                    model.EndTime = endTime;
                    continue;
                }
                if ((fieldNumber == 5))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string iconUrl = reader.ReadString();
                    // When ReadString gives null, the model's existing value is kept. Fields 7
                    // through 14, 16 and 19 follow the same pattern.
                    if ((null != iconUrl))
                    {
                        model.IconUrl = iconUrl;
                    }
                    continue;
                }
                if ((fieldNumber == 6))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    int categoryValue = reader.ReadInt32();
                    // This is the inverse of the Write mapping. For example, a wire value of 3
                    // becomes Completionist and 5 becomes GlobalChase.
                    switch (categoryValue)
                    {
                        case 0:
                            category = TorneVik.Common.EventCategory.Bonus;
                            break;
                        case 1:
                            category = TorneVik.Common.EventCategory.BuddyEvent;
                            break;
                        case 2:
                            category = TorneVik.Common.EventCategory.Challenge;
                            break;
                        case 3:
                            category = TorneVik.Common.EventCategory.Completionist;
                            break;
                        case 4:
                            category = TorneVik.Common.EventCategory.DailySpin;
                            break;
                        case 5:
                            category = TorneVik.Common.EventCategory.GlobalChase;
                            break;
                        default:
                            // Wire values outside 0 to 5, such as 6 sent by a peer that knows more
                            // categories, throw instead of being skipped. The whole read fails.
                            reader.ThrowEnumException(typeof(TorneVik.Common.EventCategory), categoryValue);
                            break;
                    }
                    model.Category = category;
                    continue;
                }
                if ((fieldNumber == 7))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string title = reader.ReadString();
                    if ((null != title))
                    {
                        model.Title = title;
                    }
                    continue;
                }
                if ((fieldNumber == 8))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string subtitle = reader.ReadString();
                    if ((null != subtitle))
                    {
                        model.Subtitle = subtitle;
                    }
                    continue;
                }
                if ((fieldNumber == 9))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string buttonText = reader.ReadString();
                    if ((null != buttonText))
                    {
                        model.ButtonText = buttonText;
                    }
                    continue;
                }
                if ((fieldNumber == 10))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string deepLinkUrl = reader.ReadString();
                    if ((null != deepLinkUrl))
                    {
                        model.DeepLinkUrl = deepLinkUrl;
                    }
                    continue;
                }
                if ((fieldNumber == 11))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string detailsPageDescription = reader.ReadString();
                    if ((null != detailsPageDescription))
                    {
                        model.DetailsPageDescription = detailsPageDescription;
                    }
                    continue;
                }
                if ((fieldNumber == 12))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string detailsPageButtonText = reader.ReadString();
                    if ((null != detailsPageButtonText))
                    {
                        model.DetailsPageButtonText = detailsPageButtonText;
                    }
                    continue;
                }
                if ((fieldNumber == 13))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string detailsPageButtonDeepLinkUrl = reader.ReadString();
                    if ((null != detailsPageButtonDeepLinkUrl))
                    {
                        model.DetailsPageButtonDeepLinkUrl = detailsPageButtonDeepLinkUrl;
                    }
                    continue;
                }
                if ((fieldNumber == 14))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string detailsPageImageUrl = reader.ReadString();
                    if ((null != detailsPageImageUrl))
                    {
                        model.DetailsPageImageUrl = detailsPageImageUrl;
                    }
                    continue;
                }
                // Rewards are merged rather than replaced. An existing list on the model is
                // appended to, and a new list is created only when the model has none.
                if ((fieldNumber == 15))
                {
                    System.Collections.Generic.List<TorneVik.Common.RewardModel> rewards;
                    System.Collections.Generic.List<TorneVik.Common.RewardModel> originalRewards;
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    rewards = model.Rewards;
                    originalRewards = rewards;
                    if ((rewards == null))
                    {
                        rewards = new System.Collections.Generic.List<TorneVik.Common.RewardModel>();
                    }
                    // The loop condition compares against this number, so each pass consumes the
                    // next entry only while it is still field 15.
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<TorneVik.Common.RewardModel> rewardList = rewards;
                        // Each element is read inside its own sub-item. Passing default to the
                        // RewardModel Read asks it to build a fresh instance for every element.
                        SubItemToken rewardToken = ProtoReader.StartSubItem(reader);
                        TorneVik.Common.RewardModel reward = Pantheon.Client.Serializers.Read(default(TorneVik.Common.RewardModel), reader);
                        ProtoReader.EndSubItem(rewardToken, reader);
                        rewardList.Add(reward);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // When the model already owned the list, the new items were appended in place
                    // and no assignment is needed. Only a freshly created list is stored through
                    // the setter.
                    originalRewards = ((originalRewards == (object)rewards) ? null : rewards);
                    if ((null != originalRewards))
                    {
                        model.Rewards = originalRewards;
                    }
                    continue;
                }
                if ((fieldNumber == 16))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string metadata = reader.ReadString();
                    if ((null != metadata))
                    {
                        model.Metadata = metadata;
                    }
                    continue;
                }
                if ((fieldNumber == 17))
                {
                    bool showInSuggestedCell;
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    // A boolean is read as a varint, so any non-zero value reads as true.
                    showInSuggestedCell = reader.ReadBoolean();
                    model.ShowInSuggestedCell = showInSuggestedCell;
                    continue;
                }
                if ((fieldNumber == 18))
                {
                    bool hideFromEventLobby;
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    hideFromEventLobby = reader.ReadBoolean();
                    model.HideFromEventLobby = hideFromEventLobby;
                    continue;
                }
                if ((fieldNumber == 19))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    string dlcKey = reader.ReadString();
                    if ((null != dlcKey))
                    {
                        model.DlcKey = dlcKey;
                    }
                    continue;
                }
                if ((fieldNumber == 20))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    int countdownWarningSeconds = reader.ReadInt32();
                    model.CountdownWarningSeconds = countdownWarningSeconds;
                    continue;
                }
                if ((fieldNumber == 21))
                {
                    if ((model == null))
                    {
                        TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                        ProtoReader.NoteObject(created, reader);
                        model = created;
                    }
                    int clientEffectValue = reader.ReadInt32();
                    // This is the inverse of the Write mapping for field 21: 0 is None, 1 is Snow,
                    // and any other value throws.
                    switch (clientEffectValue)
                    {
                        case 0:
                            clientEffect = TorneVik.Common.ClientEffect.None;
                            break;
                        case 1:
                            clientEffect = TorneVik.Common.ClientEffect.Snow;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(TorneVik.Common.ClientEffect), clientEffectValue);
                            break;
                    }
                    model.ClientEffect = clientEffect;
                    continue;
                }
                // Field numbers this reader does not know are skipped according to their wire
                // type, so extra fields from a sender do not break parsing. The model is still
                // created first, so a message made only of unknown fields yields a default
                // instance.
                if ((model == null))
                {
                    TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                    ProtoReader.NoteObject(created, reader);
                    model = created;
                }
                reader.SkipField();
            }
            // An empty sub-message, where ReadFieldHeader returns 0 at once, still produces a
            // default EventModel, so the caller never receives null.
            if ((model == null))
            {
                TorneVik.Common.EventModel created = new TorneVik.Common.EventModel();
                ProtoReader.NoteObject(created, reader);
                model = created;
            }
            return model;
        }
    
        /// <summary>
        /// Writes the list response. Fields 1 to 3 are repeated nested messages, field 4 is an
        /// optional string and field 5 is a repeated string. Each collection is skipped entirely
        /// when it is null, and an empty collection produces no bytes either.
        /// </summary>
        static void Write(TorneVik.Common.EventsResponse response, ProtoWriter writer)
        {
            // As in the EventModel Write, a derived instance is rejected before anything is
            // written.
            if ((response.GetType() != typeof(TorneVik.Common.EventsResponse))) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.EventsResponse), response.GetType()); }
            System.Collections.Generic.List<TorneVik.Common.SectionModel> sections = response.Sections;
            if ((null != sections))
            {
                System.Collections.Generic.List<TorneVik.Common.SectionModel> sectionList = sections;
                System.Collections.Generic.List<TorneVik.Common.SectionModel>.Enumerator sectionEnumerator = sectionList.GetEnumerator();
                while ((sectionEnumerator.MoveNext() == true))
                {
                    TorneVik.Common.SectionModel section = sectionEnumerator.Current;
                    // Each section gets its own field-1 header, (1 << 3) | 2 = 0x0A, and its own
                    // length-prefixed sub-message. The same holds for marquees on field 2 and
                    // events on field 3.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken sectionToken = ProtoWriter.StartSubItem(section, writer);
                    // Sections and marquees are encoded by their own Write overloads in this
                    // class.
                    Write(section, writer);
                    ProtoWriter.EndSubItem(sectionToken, writer);
                }
            }
            System.Collections.Generic.List<TorneVik.Common.MarqueeModel> marquees = response.Marquees;
            if ((null != marquees))
            {
                System.Collections.Generic.List<TorneVik.Common.MarqueeModel> marqueeList = marquees;
                System.Collections.Generic.List<TorneVik.Common.MarqueeModel>.Enumerator marqueeEnumerator = marqueeList.GetEnumerator();
                while ((marqueeEnumerator.MoveNext() == true))
                {
                    TorneVik.Common.MarqueeModel marquee = marqueeEnumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken marqueeToken = ProtoWriter.StartSubItem(marquee, writer);
                    Write(marquee, writer);
                    ProtoWriter.EndSubItem(marqueeToken, writer);
                }
            }
            System.Collections.Generic.List<TorneVik.Common.EventModel> events = response.Events;
            if ((null != events))
            {
                System.Collections.Generic.List<TorneVik.Common.EventModel> eventList = events;
                System.Collections.Generic.List<TorneVik.Common.EventModel>.Enumerator eventEnumerator = eventList.GetEnumerator();
                while ((eventEnumerator.MoveNext() == true))
                {
                    TorneVik.Common.EventModel eventModel = eventEnumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken eventToken = ProtoWriter.StartSubItem(eventModel, writer);
                    // Each event is encoded by the EventModel Write above, inside the sub-item
                    // opened just before. That Write relies on this header and bracket being in
                    // place.
                    Write(eventModel, writer);
                    ProtoWriter.EndSubItem(eventToken, writer);
                }
            }
            string version = response.Version;
            if ((null != version))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(version, writer);
            }
            System.Collections.Generic.List<string> upcomingDlcKeys = response.UpcomingDlcKeys;
            if ((null != upcomingDlcKeys))
            {
                System.Collections.Generic.List<string> dlcKeyList = upcomingDlcKeys;
                System.Collections.Generic.List<string>.Enumerator dlcKeyEnumerator = dlcKeyList.GetEnumerator();
                while ((dlcKeyEnumerator.MoveNext() == true))
                {
                    string dlcKey = dlcKeyEnumerator.Current;
                    // Dlc keys are a repeated string field, not packed: every key carries its own
                    // field-5 header, so three keys produce three header-plus-string pairs.
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    ProtoWriter.WriteString(dlcKey, writer);
                }
            }
            return;
        }
    
        /// <summary>
        /// Reads the list response with the same loop and merge rules as the EventModel Read. Each
        /// repeated field is appended to any list the instance already holds, the version is
        /// overwritten only by a non-null string, unknown fields are skipped, and an instance is
        /// always returned.
        /// </summary>
        static TorneVik.Common.EventsResponse Read(TorneVik.Common.EventsResponse response, ProtoReader reader)
        {
            int fieldNumber;
            while ((((fieldNumber = reader.ReadFieldHeader()) > 0)))
            {
                if ((fieldNumber == 1))
                {
                    System.Collections.Generic.List<TorneVik.Common.SectionModel> sections;
                    System.Collections.Generic.List<TorneVik.Common.SectionModel> originalSections;
                    if ((response == null))
                    {
                        TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    // When an existing instance is supplied, for example as the Data of the
                    // envelope, its lists are appended to rather than replaced.
                    sections = response.Sections;
                    originalSections = sections;
                    if ((sections == null))
                    {
                        sections = new System.Collections.Generic.List<TorneVik.Common.SectionModel>();
                    }
                    // This captures field 1 so that the do/while gathers a consecutive run of
                    // section entries in one pass.
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<TorneVik.Common.SectionModel> sectionList = sections;
                        SubItemToken sectionToken = ProtoReader.StartSubItem(reader);
                        TorneVik.Common.SectionModel section = Pantheon.Client.Serializers.Read(default(TorneVik.Common.SectionModel), reader);
                        ProtoReader.EndSubItem(sectionToken, reader);
                        sectionList.Add(section);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // Only a newly created list is assigned back. An existing list was already
                    // filled in place.
                    originalSections = ((originalSections == (object)sections) ? null : sections);
                    if ((null != originalSections))
                    {
                        response.Sections = originalSections;
                    }
                    continue;
                }
                if ((fieldNumber == 2))
                {
                    System.Collections.Generic.List<TorneVik.Common.MarqueeModel> marquees;
                    System.Collections.Generic.List<TorneVik.Common.MarqueeModel> originalMarquees;
                    if ((response == null))
                    {
                        TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    marquees = response.Marquees;
                    originalMarquees = marquees;
                    if ((marquees == null))
                    {
                        marquees = new System.Collections.Generic.List<TorneVik.Common.MarqueeModel>();
                    }
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<TorneVik.Common.MarqueeModel> marqueeList = marquees;
                        SubItemToken marqueeToken = ProtoReader.StartSubItem(reader);
                        TorneVik.Common.MarqueeModel marquee = Pantheon.Client.Serializers.Read(default(TorneVik.Common.MarqueeModel), reader);
                        ProtoReader.EndSubItem(marqueeToken, reader);
                        marqueeList.Add(marquee);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    originalMarquees = ((originalMarquees == (object)marquees) ? null : marquees);
                    if ((null != originalMarquees))
                    {
                        response.Marquees = originalMarquees;
                    }
                    continue;
                }
                if ((fieldNumber == 3))
                {
                    System.Collections.Generic.List<TorneVik.Common.EventModel> events;
                    System.Collections.Generic.List<TorneVik.Common.EventModel> originalEvents;
                    if ((response == null))
                    {
                        TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    events = response.Events;
                    originalEvents = events;
                    if ((events == null))
                    {
                        events = new System.Collections.Generic.List<TorneVik.Common.EventModel>();
                    }
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<TorneVik.Common.EventModel> eventList = events;
                        SubItemToken eventToken = ProtoReader.StartSubItem(reader);
                        // Passing default means every event element is built as a new EventModel
                        // by the Read above. Elements are never merged into earlier ones.
                        TorneVik.Common.EventModel eventModel = Pantheon.Client.Serializers.Read(default(TorneVik.Common.EventModel), reader);
                        ProtoReader.EndSubItem(eventToken, reader);
                        eventList.Add(eventModel);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    originalEvents = ((originalEvents == (object)events) ? null : events);
                    if ((null != originalEvents))
                    {
                        response.Events = originalEvents;
                    }
                    continue;
                }
                if ((fieldNumber == 4))
                {
                    if ((response == null))
                    {
                        TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    string version = reader.ReadString();
                    if ((null != version))
                    {
                        response.Version = version;
                    }
                    continue;
                }
                if ((fieldNumber == 5))
                {
                    System.Collections.Generic.List<string> upcomingDlcKeys;
                    System.Collections.Generic.List<string> originalDlcKeys;
                    if ((response == null))
                    {
                        TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    upcomingDlcKeys = response.UpcomingDlcKeys;
                    originalDlcKeys = upcomingDlcKeys;
                    if ((upcomingDlcKeys == null))
                    {
                        upcomingDlcKeys = new System.Collections.Generic.List<string>();
                    }
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each string is read right after its own header. The first is already
                        // positioned, and later ones are reached through TryReadFieldHeader.
                        upcomingDlcKeys.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    originalDlcKeys = ((originalDlcKeys == (object)upcomingDlcKeys) ? null : upcomingDlcKeys);
                    if ((null != originalDlcKeys))
                    {
                        response.UpcomingDlcKeys = originalDlcKeys;
                    }
                    continue;
                }
                if ((response == null))
                {
                    TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                    ProtoReader.NoteObject(created, reader);
                    response = created;
                }
                // Unknown fields are skipped, and an empty or unknown-only message still yields a
                // default instance.
                reader.SkipField();
            }
            if ((response == null))
            {
                TorneVik.Common.EventsResponse created = new TorneVik.Common.EventsResponse();
                ProtoReader.NoteObject(created, reader);
                response = created;
            }
            return response;
        }
    
        /// <summary>
        /// Writes the generic envelope. Error, IsSuccess and Trace live on the base Response type
        /// and take fields 1 to 3, and the EventsResponse payload takes field 101. Only IsSuccess
        /// is written every time; the other three are written only when non-null.
        /// </summary>
        static void Write(TorneVik.Common.Response<TorneVik.Common.EventsResponse> response, ProtoWriter writer)
        {
            // The check compares against the exact closed generic type, so a class derived from
            // Response<EventsResponse> is rejected.
            if ((response.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.EventsResponse>))) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.EventsResponse>), response.GetType()); }
            // The base members are reached through a cast to the non-generic Response, because
            // they are declared on that type rather than on the generic one.
            TorneVik.Common.Error error = ((global::TorneVik.Common.Response)response).Error;
            if ((null != error))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
                Write(error, writer);
                ProtoWriter.EndSubItem(errorToken, writer);
            }
            bool isSuccess = ((global::TorneVik.Common.Response)response).IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // IsSuccess is always present on the wire, so a reader always sees it, false included.
            ProtoWriter.WriteBoolean(isSuccess, writer);
            string trace = ((global::TorneVik.Common.Response)response).Trace;
            if ((null != trace))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(trace, writer);
            }
            TorneVik.Common.EventsResponse data = response.Data;
            if ((null != data))
            {
                // Field 101 needs a two-byte header: (101 << 3) | 2 = 810, encoded as 0xAA 0x06.
                // Its body is the EventsResponse written by the Write above.
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                SubItemToken dataToken = ProtoWriter.StartSubItem(data, writer);
                Write(data, writer);
                ProtoWriter.EndSubItem(dataToken, writer);
            }
            return;
        }
    
        /// <summary>
        /// Reads the envelope with the same lazy creation and skip rules as the other readers. The
        /// nested Error and Data are merged into any instances the envelope already holds, rather
        /// than replaced.
        /// </summary>
        static TorneVik.Common.Response<TorneVik.Common.EventsResponse> Read(TorneVik.Common.Response<TorneVik.Common.EventsResponse> response, ProtoReader reader)
        {
            int fieldNumber;
            while ((((fieldNumber = reader.ReadFieldHeader()) > 0)))
            {
                if ((fieldNumber == 1))
                {
                    if ((response == null))
                    {
                        TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    TorneVik.Common.Error existingError = ((global::TorneVik.Common.Response)response).Error;
                    SubItemToken errorToken = ProtoReader.StartSubItem(reader);
                    // The existing Error, possibly null, is handed to its reader so that the
                    // incoming fields merge into it. The result is stored only when it is
                    // non-null.
                    TorneVik.Common.Error readError = Pantheon.Client.Serializers.Read(existingError, reader);
                    ProtoReader.EndSubItem(errorToken, reader);
                    TorneVik.Common.Error error = readError;
                    if ((null != error))
                    {
                        ((global::TorneVik.Common.Response)response).Error = error;
                    }
                    continue;
                }
                if ((fieldNumber == 2))
                {
                    bool isSuccess;
                    if ((response == null))
                    {
                        TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    // The last field-2 occurrence wins. If the field is absent, IsSuccess keeps
                    // the value held by the instance that was passed in or created.
                    isSuccess = reader.ReadBoolean();
                    ((global::TorneVik.Common.Response)response).IsSuccess = isSuccess;
                    continue;
                }
                if ((fieldNumber == 3))
                {
                    if ((response == null))
                    {
                        TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    string trace = reader.ReadString();
                    if ((null != trace))
                    {
                        ((global::TorneVik.Common.Response)response).Trace = trace;
                    }
                    continue;
                }
                if ((fieldNumber == 101))
                {
                    if ((response == null))
                    {
                        TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                        ProtoReader.NoteObject(created, reader);
                        response = created;
                    }
                    TorneVik.Common.EventsResponse existingData = response.Data;
                    SubItemToken dataToken = ProtoReader.StartSubItem(reader);
                    // The current Data is passed in, so its lists are appended to rather than
                    // replaced. The EventsResponse Read above always returns an instance, so Data
                    // is set whenever field 101 appears, even when it is empty.
                    TorneVik.Common.EventsResponse readData = Pantheon.Client.Serializers.Read(existingData, reader);
                    ProtoReader.EndSubItem(dataToken, reader);
                    TorneVik.Common.EventsResponse data = readData;
                    if ((null != data))
                    {
                        response.Data = data;
                    }
                    continue;
                }
                // Any field other than 1, 2, 3 or 101 is skipped after the envelope has been
                // created.
                if ((response == null))
                {
                    TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                    ProtoReader.NoteObject(created, reader);
                    response = created;
                }
                reader.SkipField();
            }
            // An empty envelope message still returns a default Response<EventsResponse>, never
            // null.
            if ((response == null))
            {
                TorneVik.Common.Response<TorneVik.Common.EventsResponse> created = new TorneVik.Common.Response<TorneVik.Common.EventsResponse>();
                ProtoReader.NoteObject(created, reader);
                response = created;
            }
            return response;
        }
    }
}

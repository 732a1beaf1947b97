/*
 * Converts community goals, community tiers, event categories and events between objects and the
 * protobuf wire format, using protobuf-net's ProtoReader and ProtoWriter as one slice of the
 * partial Serializers type model. The static Read and Write overloads are chosen by parameter
 * type, and they call one another for nested messages: a goal reads its tiers and rewards, a tier
 * reads and writes its rewards, and an event handles its category and reward adjustments. Writers
 * emit fields in ascending field-number order, skip null strings and lists, and always emit
 * numeric, boolean, date and enum values. Readers accept fields in any order, skip unknown field
 * numbers, and always return an object, creating one when the caller passes null.
 */
using System;
using System.Collections.Generic;

namespace Pantheon.Client
{
    public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Builds or fills a CommunityGoalModel from the fields of the current message: field 1 is
        /// Title, field 2 holds repeated tier sub-messages and field 3 holds repeated
        /// completion-reward sub-messages. Pass null to get a fresh object, or an existing instance
        /// to merge the wire fields into it. For example, fields 1 "A", 2, 2 and 3 give Title "A",
        /// two Tiers and one CompletionRewards entry.
        /// </summary>
        private static global::TorneVik.Common.CommunityGoalModel Read(global::TorneVik.Common.CommunityGoalModel instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero at the end of the current message or sub-item, which
            // ends the loop. If a scalar field number appears twice, each read overwrites the one
            // before, so the last value on the wire wins.
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        // The object is created only when the first field arrives. NoteObject
                        // registers it with the reader before any field is stored, which
                        // protobuf-net needs for its object-reference tracking. Every case repeats
                        // this guard because any field may be the first one.
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityGoalModel local = new global::TorneVik.Common.CommunityGoalModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // A null result leaves the existing Title untouched instead of clearing
                        // it, so a merge into a populated instance keeps its old value in that
                        // case.
                        string key1 = source.ReadString();
                        if (key1 == null)
                            break;
                        instance.Title = key1;
                        break;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityGoalModel local = new global::TorneVik.Common.CommunityGoalModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // The current list is reused when one exists, so incoming tiers are
                        // appended to any already present. list2 keeps the original reference so
                        // the code can later tell whether a new list had to be created.
                        List<global::TorneVik.Common.CommunityTierModel> list1 = instance.Tiers;
                        List<global::TorneVik.Common.CommunityTierModel> list2 = list1;
                        if (list1 == null)
                            list1 = new List<global::TorneVik.Common.CommunityTierModel>();
                        // Saves this field's number so the do-while loop below can keep consuming
                        // entries of the same repeated field without going back through the outer
                        // switch.
                        int fieldNumber1 = source.FieldNumber;
                        // Each tier is a length-delimited sub-message. StartSubItem limits the
                        // reader to that entry's bytes and EndSubItem moves past them, so a nested
                        // Read cannot run into the goal's own fields.
                        do
                        {
                            List<global::TorneVik.Common.CommunityTierModel> local = list1;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the tier reader create a fresh element for each
                            // entry instead of merging into an existing one.
                            global::TorneVik.Common.CommunityTierModel key2 = Read((global::TorneVik.Common.CommunityTierModel)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            local.Add(key2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber1));
                        // If the original list was reused, it was already changed in place and the
                        // setter is not called again. Only a newly created list is assigned. For
                        // example, a null Tiers plus two entries gives a new two-item list; an
                        // existing one-item list grows to three with no assignment.
                        List<global::TorneVik.Common.CommunityTierModel> genericTypeInst1 = object.ReferenceEquals((object)list2, (object)list1) ? (List<global::TorneVik.Common.CommunityTierModel>)null : list1;
                        if (genericTypeInst1 == null)
                            break;
                        instance.Tiers = genericTypeInst1;
                        break;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityGoalModel local = new global::TorneVik.Common.CommunityGoalModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // Field 3 follows the same append-or-create pattern for reward
                        // sub-messages. If the same field number shows up again later, after other
                        // fields, the outer switch comes back here and appends to the list it
                        // stored the first time.
                        List<global::TorneVik.Common.RewardModel> list3 = instance.CompletionRewards;
                        List<global::TorneVik.Common.RewardModel> list4 = list3;
                        if (list3 == null)
                            list3 = new List<global::TorneVik.Common.RewardModel>();
                        int fieldNumber2 = source.FieldNumber;
                        do
                        {
                            List<global::TorneVik.Common.RewardModel> local = list3;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.RewardModel key3 = Read((global::TorneVik.Common.RewardModel)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            local.Add(key3);
                        }
                        while (source.TryReadFieldHeader(fieldNumber2));
                        List<global::TorneVik.Common.RewardModel> genericTypeInst2 = object.ReferenceEquals((object)list4, (object)list3) ? (List<global::TorneVik.Common.RewardModel>)null : list3;
                        if (genericTypeInst2 == null)
                            break;
                        instance.CompletionRewards = genericTypeInst2;
                        break;
                    // Field numbers outside 1 to 3 are skipped using their wire type, so messages
                    // that carry extra fields still read without error. The object is still
                    // created, so even a message made only of unknown fields yields an instance.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityGoalModel local = new global::TorneVik.Common.CommunityGoalModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        source.SkipField();
                        break;
                }
            // An empty message never enters a case, so the object is created here. The caller
            // therefore never gets null back.
            if (instance == null)
            {
                global::TorneVik.Common.CommunityGoalModel local = new global::TorneVik.Common.CommunityGoalModel();
                global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes a CommunityTierModel as fields 1 to 5: currency quantity, title, image URL,
        /// donation amount, then one field-5 sub-message per reward.
        /// </summary>
        private static void Write(global::TorneVik.Common.CommunityTierModel instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact CommunityTierModel type is accepted. A derived instance raises an
            // unexpected-subtype error rather than being written with some of its data silently
            // dropped.
            bool flag=(object)instance.GetType()== typeof(global::TorneVik.Common.CommunityTierModel);
            if (!flag)
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.CommunityTierModel), instance.GetType());
            // The quantity is written even when it is zero, so it is always present on the wire.
            // Under protobuf's int32 varint rule a negative value takes ten bytes.
            int eventCurrencyQuantity = instance.EventCurrencyQuantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(eventCurrencyQuantity, dest);
            string title = instance.Title;
            // A null Title produces no field at all. On reading, its absence leaves the target's
            // Title as the constructor or an earlier merge set it.
            if (title != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(title, dest);
            }
            string imageUrl = instance.ImageUrl;
            if (imageUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(imageUrl, dest);
            }
            // The donation amount is written as a fixed 8-byte IEEE double (wire type Fixed64),
            // which keeps its exact bits, including a zero value.
            double donationAmount = instance.DonationAmount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed64, dest);
            global::ProtoBuf.ProtoWriter.WriteDouble(donationAmount, dest);
            List<global::TorneVik.Common.RewardModel> rewards = instance.Rewards;
            // Rewards is the last field, so a null list can end the method at once. An empty list
            // writes nothing either, and both read back the same way.
            if (rewards == null)
                return;
            List<global::TorneVik.Common.RewardModel> list = rewards;
            // Each reward becomes its own field-5 entry rather than a packed array, which matches
            // the reader's loop over repeated headers with the same field number.
            foreach (global::TorneVik.Common.RewardModel instance1 in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem wrap the nested reward in a length prefix so the
                // reader can bound it. The nested Write must run between them.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)instance1, dest);
                Write(instance1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads a CommunityTierModel with the same lazy-create and merge rules as the goal reader.
        /// Field numbers 1 to 5 match the tier writer, and a message with no fields still returns a
        /// new, empty tier.
        /// </summary>
        private static global::TorneVik.Common.CommunityTierModel Read(global::TorneVik.Common.CommunityTierModel instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // The int32 is read and assigned with no null check, because value types
                        // always carry a value. A later duplicate of field 1 replaces it.
                        int num1 = source.ReadInt32();
                        instance.EventCurrencyQuantity = num1;
                        break;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // As with the goal title, a null string leaves the current value in place.
                        string key1 = source.ReadString();
                        if (key1 == null)
                            break;
                        instance.Title = key1;
                        break;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key2 = source.ReadString();
                        if (key2 == null)
                            break;
                        instance.ImageUrl = key2;
                        break;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // Reads the 8-byte double written by the tier writer's Fixed64 field 4.
                        double num2 = source.ReadDouble();
                        instance.DonationAmount = num2;
                        break;
                    case 5:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // Rewards are appended to an existing list or collected into a new one.
                        // Only a new list goes through the setter, decided by the reference check
                        // below.
                        List<global::TorneVik.Common.RewardModel> list1 = instance.Rewards;
                        List<global::TorneVik.Common.RewardModel> list2 = list1;
                        if (list1 == null)
                            list1 = new List<global::TorneVik.Common.RewardModel>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::TorneVik.Common.RewardModel> local = list1;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.RewardModel key3 = Read((global::TorneVik.Common.RewardModel)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            local.Add(key3);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // When the same reference comes back, the in-place appends have already
                        // updated the instance, so the break skips reassignment.
                        List<global::TorneVik.Common.RewardModel> genericTypeInst = object.ReferenceEquals((object)list2, (object)list1) ? (List<global::TorneVik.Common.RewardModel>)null : list1;
                        if (genericTypeInst == null)
                            break;
                        instance.Rewards = genericTypeInst;
                        break;
                    // Unknown field numbers are skipped, so data carrying fields beyond 5 still
                    // reads.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        source.SkipField();
                        break;
                }
            if (instance == null)
            {
                global::TorneVik.Common.CommunityTierModel local = new global::TorneVik.Common.CommunityTierModel();
                global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                instance = local;
            }
            return instance;
        }

        /// <summary>
        /// Writes an EventCategory as field 1 followed by its mapped number. The header is emitted
        /// here, not by the caller.
        /// </summary>
        private static void Write(global::TorneVik.Common.EventCategory instance, global::ProtoBuf.ProtoWriter dest)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // The switch maps each named member to a fixed wire number, so the numbers stay the
            // same even if the enum's members are reordered or renumbered in C#.
            switch (instance)
            {
                case global::TorneVik.Common.EventCategory.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::TorneVik.Common.EventCategory.LimitedTimeContent:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::TorneVik.Common.EventCategory.SpecialOffers:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case global::TorneVik.Common.EventCategory.PromotionalEvents:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                case global::TorneVik.Common.EventCategory.FriendInvite:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                    break;
                case global::TorneVik.Common.EventCategory.ExternalPromotions:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                    break;
                default:
                    // Any value outside the six named members, such as an integer cast to the
                    // enum, raises protobuf-net's enum error and is not written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)instance);
                    break;
            }
        }

        /// <summary>
        /// Turns a wire number back into an EventCategory using the same fixed table as the writer.
        /// The incoming instance value is not used, so the result depends only on the wire value.
        /// </summary>
        private static global::TorneVik.Common.EventCategory Read(global::TorneVik.Common.EventCategory instance, global::ProtoBuf.ProtoReader source)
        {
            // Only the number is read here. This method expects the reader to be positioned on the
            // value, with any field header already consumed.
            int wireValue = source.ReadInt32();
            switch (wireValue)
            {
                case 0:
                    return global::TorneVik.Common.EventCategory.None;
                case 1:
                    return global::TorneVik.Common.EventCategory.LimitedTimeContent;
                case 2:
                    return global::TorneVik.Common.EventCategory.SpecialOffers;
                case 3:
                    return global::TorneVik.Common.EventCategory.PromotionalEvents;
                case 4:
                    return global::TorneVik.Common.EventCategory.FriendInvite;
                case 5:
                    return global::TorneVik.Common.EventCategory.ExternalPromotions;
                default:
                    // An unmapped number such as 6 raises the enum error. The default return is
                    // there because C# requires every path of a value-returning method to return.
                    source.ThrowEnumException(typeof(global::TorneVik.Common.EventCategory), wireValue);
                    return default(global::TorneVik.Common.EventCategory);
            }
        }

        /// <summary>
        /// Writes an EventDto as fields 1 to 20 in ascending order. Integers, dates, the boolean
        /// and ClientEffect are always written, while null strings, a null Category and a null
        /// Rewards list are left out.
        /// </summary>
        private static void Write(global::TorneVik.Common.EventDto instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Derived EventDto types are rejected with an unexpected-subtype error, so only the
            // exact type is ever serialized.
            bool flag=(object)instance.GetType()== typeof(global::TorneVik.Common.EventDto);
            if (!flag)
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.EventDto), instance.GetType());
            // Id and Order are written even when zero, so a reader always finds both fields.
            int id = instance.Id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            int order = instance.Order;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(order, dest);
            DateTime startTime = instance.StartTime;
            // BclHelpers writes a DateTime as a nested length-delimited message, so fields 3 and 4
            // use wire type String even though they hold dates.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(startTime, dest);
            DateTime endTime = instance.EndTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.BclHelpers.WriteDateTime(endTime, dest);
            string iconUrl = instance.IconUrl;
            if (iconUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(iconUrl, dest);
            }
            // Category is a reference type, distinct from the EventCategory enum above, and is
            // written only when present, as a nested sub-message through its own Write overload.
            global::TorneVik.Common.TorneVikEventCategory category = instance.Category;
            if (category != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                // The sub-item token must be closed by the matching EndSubItem after the nested
                // write so the category's length prefix is set.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)category, dest);
                Write(category, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            string title = instance.Title;
            if (title != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(title, dest);
            }
            string subtitle = instance.Subtitle;
            if (subtitle != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(subtitle, dest);
            }
            string buttonText = instance.ButtonText;
            if (buttonText != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(buttonText, dest);
            }
            string deepLinkUrl = instance.DeepLinkUrl;
            if (deepLinkUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(deepLinkUrl, dest);
            }
            // Field 11 carries DetailsPageDescription, whatever the local variable is named.
            string linkPageDescription = instance.DetailsPageDescription;
            if (linkPageDescription != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(linkPageDescription, dest);
            }
            string detailsPageButtonText = instance.DetailsPageButtonText;
            if (detailsPageButtonText != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(detailsPageButtonText, dest);
            }
            string detailsPageButtonDeepLinkUrl = instance.DetailsPageButtonDeepLinkUrl;
            if (detailsPageButtonDeepLinkUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(detailsPageButtonDeepLinkUrl, dest);
            }
            string detailsPageImageUrl = instance.DetailsPageImageUrl;
            if (detailsPageImageUrl != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(detailsPageImageUrl, dest);
            }
            // Each reward adjustment becomes its own field-15 sub-message. Unlike in the tier
            // writer, the list is not the last field, so a null list falls through to the fields
            // after it instead of returning.
            List<global::TorneVik.Common.LineItemAdjustmentDto> rewards = instance.Rewards;
            if (rewards != null)
            {
                List<global::TorneVik.Common.LineItemAdjustmentDto> list = rewards;
                foreach (global::TorneVik.Common.LineItemAdjustmentDto instance1 in list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)instance1, dest);
                    Write(instance1, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Metadata is written as a plain string. Any structure inside it is not interpreted
            // here.
            string metadata = instance.Metadata;
            if (metadata != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(metadata, dest);
            }
            // HideFromEventLobby is always written, including false, as a one-byte varint.
            bool hideFromEventLobby = instance.HideFromEventLobby;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(hideFromEventLobby, dest);
            string dlcKey = instance.DlcKey;
            if (dlcKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(dlcKey, dest);
            }
            // Written even when zero, like the other int32 fields.
            int countdownWarningSeconds = instance.CountdownWarningSeconds;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(countdownWarningSeconds, dest);
            global::TorneVik.Common.ClientEffect clientEffect = instance.ClientEffect;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            // ClientEffect maps None to 0 and Confetti to 1 by name. Any other value raises the
            // enum error after the field-20 header has already been written.
            switch (clientEffect)
            {
                case global::TorneVik.Common.ClientEffect.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::TorneVik.Common.ClientEffect.Confetti:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)clientEffect);
                    break;
            }
        }

        /// <summary>
        /// Reads an EventDto using the same lazy-create, merge and skip rules as the other readers.
        /// Field numbers 1 to 20 match the event writer, and a message with no fields still returns
        /// a new, empty EventDto.
        /// </summary>
        private static global::TorneVik.Common.EventDto Read(global::TorneVik.Common.EventDto instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        int num1 = source.ReadInt32();
                        instance.Id = num1;
                        break;
                    case 2:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        int num2 = source.ReadInt32();
                        instance.Order = num2;
                        break;
                    case 3:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // ReadDateTime consumes the nested date message that WriteDateTime
                        // produces for fields 3 and 4.
                        DateTime dateTime1 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        instance.StartTime = dateTime1;
                        break;
                    case 4:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        DateTime dateTime2 = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                        instance.EndTime = dateTime2;
                        break;
                    case 5:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key1 = source.ReadString();
                        if (key1 == null)
                            break;
                        instance.IconUrl = key1;
                        break;
                    case 6:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // The existing Category is handed to the nested reader, so its fields are
                        // merged into that object instead of being replaced. If Category was null,
                        // the nested reader creates a new one.
                        global::TorneVik.Common.TorneVikEventCategory subItem1 = instance.Category;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::TorneVik.Common.TorneVikEventCategory key2 = Read(subItem1, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token1, source);
                        global::TorneVik.Common.TorneVikEventCategory genericTypeInst1 = key2;
                        // The nested reader returns a non-null object, so the category ends up
                        // assigned, either as the merged existing one or as the new one.
                        if (genericTypeInst1 == null)
                            break;
                        instance.Category = genericTypeInst1;
                        break;
                    case 7:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key3 = source.ReadString();
                        if (key3 == null)
                            break;
                        instance.Title = key3;
                        break;
                    case 8:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key4 = source.ReadString();
                        if (key4 == null)
                            break;
                        instance.Subtitle = key4;
                        break;
                    case 9:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key5 = source.ReadString();
                        if (key5 == null)
                            break;
                        instance.ButtonText = key5;
                        break;
                    case 10:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key6 = source.ReadString();
                        if (key6 == null)
                            break;
                        instance.DeepLinkUrl = key6;
                        break;
                    case 11:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key7 = source.ReadString();
                        if (key7 == null)
                            break;
                        instance.DetailsPageDescription = key7;
                        break;
                    case 12:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key8 = source.ReadString();
                        if (key8 == null)
                            break;
                        instance.DetailsPageButtonText = key8;
                        break;
                    case 13:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key9 = source.ReadString();
                        if (key9 == null)
                            break;
                        instance.DetailsPageButtonDeepLinkUrl = key9;
                        break;
                    case 14:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key10 = source.ReadString();
                        if (key10 == null)
                            break;
                        instance.DetailsPageImageUrl = key10;
                        break;
                    case 15:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // Adjustments are appended to any existing Rewards list. The do-while loop
                        // consumes consecutive field-15 entries, each read into a fresh object.
                        List<global::TorneVik.Common.LineItemAdjustmentDto> list1 = instance.Rewards;
                        List<global::TorneVik.Common.LineItemAdjustmentDto> list2 = list1;
                        if (list1 == null)
                            list1 = new List<global::TorneVik.Common.LineItemAdjustmentDto>();
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::TorneVik.Common.LineItemAdjustmentDto> local = list1;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::TorneVik.Common.LineItemAdjustmentDto key11 = Read((global::TorneVik.Common.LineItemAdjustmentDto)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            local.Add(key11);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // As in the other repeated fields, only a newly created list is stored,
                        // because a reused list was already filled in place.
                        List<global::TorneVik.Common.LineItemAdjustmentDto> genericTypeInst2 = object.ReferenceEquals((object)list2, (object)list1) ? (List<global::TorneVik.Common.LineItemAdjustmentDto>)null : list1;
                        if (genericTypeInst2 == null)
                            break;
                        instance.Rewards = genericTypeInst2;
                        break;
                    case 16:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key12 = source.ReadString();
                        if (key12 == null)
                            break;
                        instance.Metadata = key12;
                        break;
                    case 17:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // Reads the boolean varint written for field 17, and a later duplicate
                        // overwrites it.
                        bool flag = source.ReadBoolean();
                        instance.HideFromEventLobby = flag;
                        break;
                    case 18:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        string key13 = source.ReadString();
                        if (key13 == null)
                            break;
                        instance.DlcKey = key13;
                        break;
                    case 19:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        int num3 = source.ReadInt32();
                        instance.CountdownWarningSeconds = num3;
                        break;
                    case 20:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        // The fixed table 0 to None and 1 to Confetti mirrors the writer. For
                        // example, wire value 1 sets ClientEffect to Confetti.
                        int wireValue = source.ReadInt32();
                        global::TorneVik.Common.ClientEffect clientEffect;
                        switch (wireValue)
                        {
                            case 0:
                                clientEffect = global::TorneVik.Common.ClientEffect.None;
                                break;
                            case 1:
                                clientEffect = global::TorneVik.Common.ClientEffect.Confetti;
                                break;
                            default:
                                // A number such as 2 raises protobuf-net's enum error. The default
                                // assignment only lets the switch compile, since every path must
                                // assign clientEffect.
                                source.ThrowEnumException(typeof(global::TorneVik.Common.ClientEffect), wireValue);
                                clientEffect = default(global::TorneVik.Common.ClientEffect);
                                break;
                        }
                        instance.ClientEffect = clientEffect;
                        break;
                    // Field numbers above 20, or any number not listed, are skipped by wire type,
                    // so events carrying extra fields still read.
                    default:
                        if (instance == null)
                        {
                            global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                            global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                            instance = local;
                        }
                        source.SkipField();
                        break;
                }
            // A message with no fields leaves instance null after the loop, so an empty EventDto
            // is created and registered here, and the method never returns null.
            if (instance == null)
            {
                global::TorneVik.Common.EventDto local = new global::TorneVik.Common.EventDto();
                global::ProtoBuf.ProtoReader.NoteObject((object)local, source);
                instance = local;
            }
            return instance;
        }
    }
}

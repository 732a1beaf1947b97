/*
 * Converts inbox message DTOs to and from the protobuf wire format with protobuf-net's ProtoReader
 * and ProtoWriter, as part of a custom TypeModel. Each Read loops over field headers and creates
 * the target object the first time any field arrives, known or not. It registers that object with
 * NoteObject and assigns fields as they come. Each Write emits fields in ascending number order
 * and omits null references. Nested messages, lists and dictionary pairs are wrapped in
 * StartSubItem/EndSubItem pairs and handled by Read/Write overloads chosen by parameter type. The
 * reward item type enum maps to the integers 0–25, and the Write and Read switch tables must stay
 * in step.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
using System.Collections.Generic;
using TorneVik.Client.Purchasing;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Common.Modules.Inbox;
using ChallengeStatus = TorneVik.Common.TournamentStatus;

namespace Pantheon.Client
{
    /// <summary>
    /// Customized version of ProtobufSerializer generated for this library.
    /// </summary>
    public sealed partial class Serializers : TypeModel
    {
		#region MailMessageDto DES
		/// <summary>
		/// Merges into obj when a caller passes an existing instance, otherwise builds a new one.
		/// Null strings never overwrite a value already present, while dates and the flag are
		/// always assigned.
		/// </summary>
		private static MailMessageDto Read(MailMessageDto obj, ProtoReader source)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop.
			while ((field = source.ReadFieldHeader()) > 0)
			{
				string val;
				switch (field)
				{
				// Unknown field numbers still force creation of obj, so a message holding only
				// unknown fields yields a non-null result. SkipField then consumes the payload so
				// the next header is read from the right position.
				default:
					if (obj == null)
					{
						// The same lazy create-and-NoteObject step opens every case, so whichever
						// field comes first creates the instance.
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					source.SkipField();
					continue;
				case 1:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.Id = val;
					}
					continue;
				case 2:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					// BclHelpers decodes the DateTime from its own nested encoding. Because
					// DateTime is a value type, there is no null check.
					var dateTime = BclHelpers.ReadDateTime(source);
					obj.Timestamp = dateTime;
					continue;
				case 3:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.Title = val;
					}
					continue;
				case 4:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.Description = val;
					}
					continue;
				case 5:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.ThumbnailUrl = val;
					}
					continue;
				case 6:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					bool flag = source.ReadBoolean();
					obj.IsRead = flag;
					continue;
				case 7:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.BannerUrl = val;
					}
					continue;
				case 8:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					if ((val = source.ReadString()) != null)
					{
						obj.Body = val;
					}
					continue;
				case 9:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					// The current Action is passed in so nested fields merge into it rather than
					// replacing it. Start/EndSubItem bound the length-delimited nested message,
					// and Action is assigned only when a non-null result comes back.
					var obj3 = obj.Action;
					var token = ProtoReader.StartSubItem(source);
					var obj4 = Read(obj3, source);
					ProtoReader.EndSubItem(token, source);
					if (obj4 != null)
					{
						obj.Action = obj4;
					}
					continue;
				case 10:
					if (obj == null)
					{
						var obj2 = (obj = new MailMessageDto());
						ProtoReader.NoteObject(obj2, source);
					}
					var dateTime2 = BclHelpers.ReadDateTime(source);
					obj.ExpirationDate = dateTime2;
					continue;
				}
			}
			// Reached when the input has no fields at all, for example a zero-length sub-message.
			// The method still returns a fresh registered MailMessageDto, never null.
			if (obj == null)
			{
				var obj2 = (obj = new MailMessageDto());
				ProtoReader.NoteObject(obj2, source);
			}
			return obj;
		}
		#endregion

		#region RewardMessageDto SER
		/// <summary>
		/// Only the exact RewardMessageDto type is accepted, and a derived instance goes to
		/// ThrowUnexpectedSubtype before anything is written. Field numbers 1–8 here must match
		/// those handled by the RewardMessageDto Read below.
		/// </summary>
		private static void Write(RewardMessageDto obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(RewardMessageDto))
			{
				ThrowUnexpectedSubtype(typeof(RewardMessageDto), obj.GetType());
			}
			// A null string writes no field at all, so on read the property keeps whatever value
			// the target already had.
			var value = obj.Id;
			if (value != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(value, dest);
			}
			// Timestamp is always written. WireType.String marks it as length-delimited because
			// BclHelpers encodes the DateTime as a nested message.
			var value2 = obj.Timestamp;
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			BclHelpers.WriteDateTime(value2, dest);
			var value3 = obj.Title;
			if (value3 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(value3, dest);
			}
			var value4 = obj.Description;
			if (value4 != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(value4, dest);
			}
			var value5 = obj.ThumbnailUrl;
			if (value5 != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(value5, dest);
			}
			// Each reward becomes its own field-6 entry, as a repeated field rather than a packed
			// one. A null list and an empty list both write nothing, so a reader cannot tell them
			// apart.
			var value6 = obj.Rewards;
			if (value6 != null)
			{
				foreach (var item in value6)
				{
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					var token = ProtoWriter.StartSubItem(item, dest);
					Write(item, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// ItemType is always written, even for UnknownRewardType, which becomes 0. For
			// example, LeagueReward is written as 24. A value outside the listed members reaches
			// ThrowEnumException after the field header is already written.
			var value7 = obj.ItemType;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			switch (value7)
			{
			case RewardInboxItemType.UnknownRewardType:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case RewardInboxItemType.AndroidPurchaseRoyaleRewardType:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case RewardInboxItemType.AppStoreRewards:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case RewardInboxItemType.ConsumablesRewardType:
				ProtoWriter.WriteInt32(3, dest);
				break;
			case RewardInboxItemType.GameChallengeForPlayerStatusRewards:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case RewardInboxItemType.GameChallengeForChallengeStatusRewards:
				ProtoWriter.WriteInt32(5, dest);
				break;
			case RewardInboxItemType.GameChallengeViralRewards:
				ProtoWriter.WriteInt32(6, dest);
				break;
			case RewardInboxItemType.PurchasedPowerupsRewardType:
				ProtoWriter.WriteInt32(7, dest);
				break;
			case RewardInboxItemType.AdminAndroidAutoCompleteRewardsType:
				ProtoWriter.WriteInt32(8, dest);
				break;
			case RewardInboxItemType.LevelUpPowerUpReward:
				ProtoWriter.WriteInt32(9, dest);
				break;
			case RewardInboxItemType.LevelUpCurrencyReward:
				ProtoWriter.WriteInt32(10, dest);
				break;
			case RewardInboxItemType.WinBackOfferRewardType:
				ProtoWriter.WriteInt32(11, dest);
				break;
			case RewardInboxItemType.WinBackOfferRewardAcknowledgeType:
				ProtoWriter.WriteInt32(12, dest);
				break;
			case RewardInboxItemType.LootDropRewardType:
				ProtoWriter.WriteInt32(13, dest);
				break;
			case RewardInboxItemType.ResetCurrencyRewardType:
				ProtoWriter.WriteInt32(14, dest);
				break;
			case RewardInboxItemType.DrawLoserReward:
				ProtoWriter.WriteInt32(15, dest);
				break;
			case RewardInboxItemType.AppleStoreKitRewards:
				ProtoWriter.WriteInt32(16, dest);
				break;
			case RewardInboxItemType.AmazonRewards:
				ProtoWriter.WriteInt32(17, dest);
				break;
			case RewardInboxItemType.BonusWheelRewards:
				ProtoWriter.WriteInt32(18, dest);
				break;
			case RewardInboxItemType.AdminStoreKitAutoCompleteRewardsType:
				ProtoWriter.WriteInt32(19, dest);
				break;
			case RewardInboxItemType.AppleReceiptRewards:
				ProtoWriter.WriteInt32(20, dest);
				break;
			case RewardInboxItemType.AmazonReceiptRewards:
				ProtoWriter.WriteInt32(21, dest);
				break;
			case RewardInboxItemType.AdminAmazonAutoCompleteRewardsType:
				ProtoWriter.WriteInt32(22, dest);
				break;
			case RewardInboxItemType.LeagueSupercharger:
				ProtoWriter.WriteInt32(23, dest);
				break;
			case RewardInboxItemType.LeagueReward:
				ProtoWriter.WriteInt32(24, dest);
				break;
			case RewardInboxItemType.AvatarReward:
				ProtoWriter.WriteInt32(25, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, value7);
				break;
			}
			// DisplayDetails is the last field, so returning early on null skips nothing. Each
			// key/value pair is written as a separate field-8 sub-message through the KeyValuePair
			// overload.
			var value8 = obj.DisplayDetails;
			if (value8 == null)
			{
				return;
			}
			var enumerable = value8;
			foreach (var item2 in enumerable)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				var token2 = ProtoWriter.StartSubItem(null, dest);
				Write(item2, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
		}
		#endregion

		#region RewardMessageDto DES
		/// <summary>
		/// Works like the MailMessageDto Read but switches on source.FieldNumber. value is declared
		/// outside the loop and is reassigned on each field-7 read before it is stored.
		/// </summary>
		private static RewardMessageDto Read(RewardMessageDto obj, ProtoReader source)
		{
			RewardInboxItemType value = default(RewardInboxItemType);
			while (source.ReadFieldHeader() > 0)
			{
				// Known cases end with continue, so only unknown field numbers fall through to the
				// create-and-skip code after the switch.
				switch (source.FieldNumber)
				{
				case 1:
					if (obj == null)
					{
						var rewardMessageDto = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto, source);
					}
					var text = source.ReadString();
					if (text != null)
					{
						obj.Id = text;
					}
					continue;
				case 2:
					if (obj == null)
					{
						var rewardMessageDto2 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto2, source);
					}
					var dateTime = BclHelpers.ReadDateTime(source);
					obj.Timestamp = dateTime;
					continue;
				case 3:
					if (obj == null)
					{
						var rewardMessageDto3 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto3, source);
					}
					var text2 = source.ReadString();
					if (text2 != null)
					{
						obj.Title = text2;
					}
					continue;
				case 4:
					if (obj == null)
					{
						var rewardMessageDto4 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto4, source);
					}
					var text3 = source.ReadString();
					if (text3 != null)
					{
						obj.Description = text3;
					}
					continue;
				case 5:
					if (obj == null)
					{
						var rewardMessageDto5 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto5, source);
					}
					var text4 = source.ReadString();
					if (text4 != null)
					{
						obj.ThumbnailUrl = text4;
					}
					continue;
				case 6:
					if (obj == null)
					{
						var rewardMessageDto6 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto6, source);
					}
					// obj3 keeps the original list reference so the code can later tell whether a
					// new list was created. Items are appended to an existing list, and a new one
					// is made only when Rewards is null.
					var obj2 = obj.Rewards;
					var obj3 = obj2;
					if (obj2 == null)
					{
						obj2 = new List<LineItemAdjustmentDto>();
					}
					int fieldNumber = source.FieldNumber;
					// TryReadFieldHeader consumes the next header only if it carries the same
					// field number. This lets one pass read a whole run of consecutive field-6
					// entries, such as two rewards written back to back.
					do
					{
						var item = obj2;
						var token = ProtoReader.StartSubItem(source);
						// null is passed so each element is a fresh LineItemAdjustmentDto rather
						// than a merge into a previous one.
						var item2 = Read((LineItemAdjustmentDto)null, source);
						ProtoReader.EndSubItem(token, source);
						item.Add(item2);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// Assignment is needed only for a newly created list. Example: with Rewards
					// null and two entries, a new two-item list is assigned. With an existing
					// one-item list, the same list grows to three items and is not reassigned. A
					// later, separate run of field 6 re-enters this case and appends to the list
					// assigned here.
					obj3 = ((obj3 == obj2) ? null : obj2);
					if (obj3 != null)
					{
						obj.Rewards = obj3;
					}
					continue;
				case 7:
					if (obj == null)
					{
						var rewardMessageDto7 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto7, source);
					}
					// The integer is mapped back through the same table the Write uses, so 16
					// becomes AppleStoreKitRewards. Anything outside 0–25 raises
					// ThrowEnumException.
					int rawItemType = source.ReadInt32();
					switch (rawItemType)
					{
					case 0:
						value = RewardInboxItemType.UnknownRewardType;
						break;
					case 1:
						value = RewardInboxItemType.AndroidPurchaseRoyaleRewardType;
						break;
					case 2:
						value = RewardInboxItemType.AppStoreRewards;
						break;
					case 3:
						value = RewardInboxItemType.ConsumablesRewardType;
						break;
					case 4:
						value = RewardInboxItemType.GameChallengeForPlayerStatusRewards;
						break;
					case 5:
						value = RewardInboxItemType.GameChallengeForChallengeStatusRewards;
						break;
					case 6:
						value = RewardInboxItemType.GameChallengeViralRewards;
						break;
					case 7:
						value = RewardInboxItemType.PurchasedPowerupsRewardType;
						break;
					case 8:
						value = RewardInboxItemType.AdminAndroidAutoCompleteRewardsType;
						break;
					case 9:
						value = RewardInboxItemType.LevelUpPowerUpReward;
						break;
					case 10:
						value = RewardInboxItemType.LevelUpCurrencyReward;
						break;
					case 11:
						value = RewardInboxItemType.WinBackOfferRewardType;
						break;
					case 12:
						value = RewardInboxItemType.WinBackOfferRewardAcknowledgeType;
						break;
					case 13:
						value = RewardInboxItemType.LootDropRewardType;
						break;
					case 14:
						value = RewardInboxItemType.ResetCurrencyRewardType;
						break;
					case 15:
						value = RewardInboxItemType.DrawLoserReward;
						break;
					case 16:
						value = RewardInboxItemType.AppleStoreKitRewards;
						break;
					case 17:
						value = RewardInboxItemType.AmazonRewards;
						break;
					case 18:
						value = RewardInboxItemType.BonusWheelRewards;
						break;
					case 19:
						value = RewardInboxItemType.AdminStoreKitAutoCompleteRewardsType;
						break;
					case 20:
						value = RewardInboxItemType.AppleReceiptRewards;
						break;
					case 21:
						value = RewardInboxItemType.AmazonReceiptRewards;
						break;
					case 22:
						value = RewardInboxItemType.AdminAmazonAutoCompleteRewardsType;
						break;
					case 23:
						value = RewardInboxItemType.LeagueSupercharger;
						break;
					case 24:
						value = RewardInboxItemType.LeagueReward;
						break;
					case 25:
						value = RewardInboxItemType.AvatarReward;
						break;
					default:
						source.ThrowEnumException(typeof(RewardInboxItemType), rawItemType);
						break;
					}
					obj.ItemType = value;
					continue;
				case 8:
					if (obj == null)
					{
						var rewardMessageDto8 = (obj = new RewardMessageDto());
						ProtoReader.NoteObject(rewardMessageDto8, source);
					}
					// Entries are added to an existing dictionary or to a new one, with the same
					// reference comparison as the Rewards list deciding whether to assign.
					var obj4 = obj.DisplayDetails;
					var obj5 = obj4;
					if (obj4 == null)
					{
						obj4 = new Dictionary<string, string>();
					}
					int fieldNumber2 = source.FieldNumber;
					do
					{
						var dictionary = obj4;
						// A default pair is passed in, and the KeyValuePair Read returns the
						// decoded key and value.
						var value2 = default(KeyValuePair<string, string>);
						var token2 = ProtoReader.StartSubItem(source);
						var item3 = Read(value2, source);
						ProtoReader.EndSubItem(token2, source);
						// Dictionary.Add throws on a duplicate key. A repeated key in the stream,
						// or a key already present in a merged dictionary, therefore fails the
						// read.
						dictionary.Add(item3.Key, item3.Value);
					}
					while (source.TryReadFieldHeader(fieldNumber2));
					obj5 = ((obj5 == obj4) ? null : obj4);
					if (obj5 != null)
					{
						obj.DisplayDetails = obj5;
					}
					continue;
				}
				// Reached only for field numbers the switch does not handle. The object is created
				// if needed and the unknown payload is skipped.
				if (obj == null)
				{
					var rewardMessageDto9 = (obj = new RewardMessageDto());
					ProtoReader.NoteObject(rewardMessageDto9, source);
				}
				source.SkipField();
			}
			// Ensures a non-null registered instance is returned even when the message contained
			// no fields.
			if (obj == null)
			{
				var rewardMessageDto10 = (obj = new RewardMessageDto());
				ProtoReader.NoteObject(rewardMessageDto10, source);
			}
			return obj;
		}
		#endregion

		#region RewardMessageDtoV2 SER
		/// <summary>
		/// Mirrors the RewardMessageDto Write for fields 1–6 and 8. The difference is field 7,
		/// which holds an object here rather than an enum integer.
		/// </summary>
		private static void Write(RewardMessageDtoV2 obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(RewardMessageDtoV2))
			{
				ThrowUnexpectedSubtype(typeof(RewardMessageDtoV2), obj.GetType());
			}
			var value = obj.Id;
			if (value != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(value, dest);
			}
			var value2 = obj.Timestamp;
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			BclHelpers.WriteDateTime(value2, dest);
			var value3 = obj.Title;
			if (value3 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(value3, dest);
			}
			var value4 = obj.Description;
			if (value4 != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(value4, dest);
			}
			var value5 = obj.ThumbnailUrl;
			if (value5 != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(value5, dest);
			}
			var value6 = obj.Rewards;
			if (value6 != null)
			{
				foreach (var item in value6)
				{
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					var token = ProtoWriter.StartSubItem(item, dest);
					Write(item, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// ItemType is a reference here, written as a length-delimited nested message and
			// omitted when null. On the wire, field 7 is therefore a Variant in RewardMessageDto
			// but a sub-message in this version.
			var value7 = obj.ItemType;
			if (value7 != null)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				var token2 = ProtoWriter.StartSubItem(value7, dest);
				Write(value7, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
			// As in the first Write, the pairs come last. A null DisplayDetails ends the method,
			// and each pair otherwise becomes one field-8 sub-message.
			var value8 = obj.DisplayDetails;
			if (value8 == null)
			{
				return;
			}
			var enumerable = value8;
			foreach (var item2 in enumerable)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				var token3 = ProtoWriter.StartSubItem(null, dest);
				Write(item2, dest);
				ProtoWriter.EndSubItem(token3, dest);
			}
		}
		#endregion
	}
}

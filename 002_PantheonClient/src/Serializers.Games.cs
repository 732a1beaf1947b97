/*
 * Converts several game-related types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, as one part of a partial TypeModel. Each type has a Write and Read
 * overload pair, selected by parameter type, so nested members are handled by calling the overload
 * for their own type. Message types write each member under a fixed field number. Enum types write
 * a single varint. The Read methods loop over field headers until none remain, create their target
 * lazily, merge into any instance passed in, and skip field numbers they do not recognise.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace Pantheon.Client {
    public sealed partial class Serializers : TypeModel
    {
		/// <summary>
		/// Writes a ScreenTrigger as field 1 holding a varint. The wire number comes from this
		/// explicit equality table, not from a cast, so each member keeps the number 0 to 43 listed
		/// here whatever numeric value the enum declaration gives it.
		/// </summary>
		private static void Write(global::TorneVik.Common.ScreenTrigger a, ProtoWriter b)
        {
            // The header goes out before the value is matched, so it is already in the stream when
            // an unmapped value reaches ThrowEnumException at the end of the chain.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            // Every mapped number is below 128, so the value always fits in one varint byte. For
            // example, HomeScreenAd is written as the single byte 6 after the header.
            if(a == global::TorneVik.Common.ScreenTrigger.NonTrigger) { ProtoWriter.WriteInt32(((int)0), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.AppLaunch) { ProtoWriter.WriteInt32(((int)1), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GameCompleteDismissAd) { ProtoWriter.WriteInt32(((int)2), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GameCompleteAutoReplayAd) { ProtoWriter.WriteInt32(((int)3), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.LeaveMatchAd) { ProtoWriter.WriteInt32(((int)4), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.ForfeitScreenAd) { ProtoWriter.WriteInt32(((int)5), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.HomeScreenAd) { ProtoWriter.WriteInt32(((int)6), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.IapDialogAd) { ProtoWriter.WriteInt32(((int)7), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.MyMatchesAutoReplayAd) { ProtoWriter.WriteInt32(((int)8), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.MyMatchesViewMatchAd) { ProtoWriter.WriteInt32(((int)9), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.BuyCoinsScreenAd) { ProtoWriter.WriteInt32(((int)10), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.BuyCoinsAutoReplayAd) { ProtoWriter.WriteInt32(((int)11), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.BuyCoinsDismissAd) { ProtoWriter.WriteInt32(((int)12), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.BuyCoinsNewHighScoreAd) { ProtoWriter.WriteInt32(((int)13), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.BuyCoinsDeclineAd) { ProtoWriter.WriteInt32(((int)14), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.ArePlayingAd) { ProtoWriter.WriteInt32(((int)15), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.HaveOpenGameAd) { ProtoWriter.WriteInt32(((int)16), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.MyMatchesAutoReplayOpenGameAd) { ProtoWriter.WriteInt32(((int)17), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.AppSuspensionAd) { ProtoWriter.WriteInt32(((int)18), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.AppDormancyAd) { ProtoWriter.WriteInt32(((int)19), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.SpinComplete) { ProtoWriter.WriteInt32(((int)20), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.SpinDismissAd) { ProtoWriter.WriteInt32(((int)21), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.SpinPlayAgainAd) { ProtoWriter.WriteInt32(((int)22), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.SpinNone) { ProtoWriter.WriteInt32(((int)23), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.TournamentCompleteDismissAd) { ProtoWriter.WriteInt32(((int)24), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.TournamentCompletePlayAgainAd) { ProtoWriter.WriteInt32(((int)25), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageScreenAd) { ProtoWriter.WriteInt32(((int)26), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageUnlockCarAd) { ProtoWriter.WriteInt32(((int)27), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageDismissAd) { ProtoWriter.WriteInt32(((int)28), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.CoinBonusScreenAd) { ProtoWriter.WriteInt32(((int)29), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.CoinBonusDismissAd) { ProtoWriter.WriteInt32(((int)30), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemBonusAd) { ProtoWriter.WriteInt32(((int)31), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemFailureAd) { ProtoWriter.WriteInt32(((int)32), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemRewardedAd) { ProtoWriter.WriteInt32(((int)33), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageUnlockSetAd) { ProtoWriter.WriteInt32(((int)34), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.PowerupUnlockScreenAd) { ProtoWriter.WriteInt32(((int)35), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.PowerupDismissAd) { ProtoWriter.WriteInt32(((int)36), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.PowerupUnlockTokenAd) { ProtoWriter.WriteInt32(((int)37), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.TournamentCountdownCompleteAd) { ProtoWriter.WriteInt32(((int)38), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageScreenScratcherAd) { ProtoWriter.WriteInt32(((int)39), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageUnlockScratcherAd) { ProtoWriter.WriteInt32(((int)40), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.GarageUnlockScratcherSetAd) { ProtoWriter.WriteInt32(((int)41), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.SpinUnlockSpinAd) { ProtoWriter.WriteInt32(((int)42), b); }
            else if(a == global::TorneVik.Common.ScreenTrigger.FtueComplete) { ProtoWriter.WriteInt32(((int)43), b); }
            else ProtoWriter.ThrowEnumException(b, a);
        }
		/// <summary>
		/// Reverses the Write table. It decodes only the varint value; the field header for this
		/// value has to be consumed by the caller before this is reached. For example, 23 comes
		/// back as SpinNone, while 44 or any negative number falls through to ThrowEnumException.
		/// </summary>
		private static global::TorneVik.Common.ScreenTrigger Read(global::TorneVik.Common.ScreenTrigger a, ProtoReader b)
        {
            global::TorneVik.Common.ScreenTrigger result = default(global::TorneVik.Common.ScreenTrigger);
            // A negative value arrives as a sign-extended 10-byte varint and decodes to a negative
            // int, which matches no branch below.
            int num = b.ReadInt32();
            if(num == 0) { result = global::TorneVik.Common.ScreenTrigger.NonTrigger; }
            else if(num == 1) { result = global::TorneVik.Common.ScreenTrigger.AppLaunch; }
            else if(num == 2) { result = global::TorneVik.Common.ScreenTrigger.GameCompleteDismissAd; }
            else if(num == 3) { result = global::TorneVik.Common.ScreenTrigger.GameCompleteAutoReplayAd; }
            else if(num == 4) { result = global::TorneVik.Common.ScreenTrigger.LeaveMatchAd; }
            else if(num == 5) { result = global::TorneVik.Common.ScreenTrigger.ForfeitScreenAd; }
            else if(num == 6) { result = global::TorneVik.Common.ScreenTrigger.HomeScreenAd; }
            else if(num == 7) { result = global::TorneVik.Common.ScreenTrigger.IapDialogAd; }
            else if(num == 8) { result = global::TorneVik.Common.ScreenTrigger.MyMatchesAutoReplayAd; }
            else if(num == 9) { result = global::TorneVik.Common.ScreenTrigger.MyMatchesViewMatchAd; }
            else if(num == 10) { result = global::TorneVik.Common.ScreenTrigger.BuyCoinsScreenAd; }
            else if(num == 11) { result = global::TorneVik.Common.ScreenTrigger.BuyCoinsAutoReplayAd; }
            else if(num == 12) { result = global::TorneVik.Common.ScreenTrigger.BuyCoinsDismissAd; }
            else if(num == 13) { result = global::TorneVik.Common.ScreenTrigger.BuyCoinsNewHighScoreAd; }
            else if(num == 14) { result = global::TorneVik.Common.ScreenTrigger.BuyCoinsDeclineAd; }
            else if(num == 15) { result = global::TorneVik.Common.ScreenTrigger.ArePlayingAd; }
            else if(num == 16) { result = global::TorneVik.Common.ScreenTrigger.HaveOpenGameAd; }
            else if(num == 17) { result = global::TorneVik.Common.ScreenTrigger.MyMatchesAutoReplayOpenGameAd; }
            else if(num == 18) { result = global::TorneVik.Common.ScreenTrigger.AppSuspensionAd; }
            else if(num == 19) { result = global::TorneVik.Common.ScreenTrigger.AppDormancyAd; }
            else if(num == 20) { result = global::TorneVik.Common.ScreenTrigger.SpinComplete; }
            else if(num == 21) { result = global::TorneVik.Common.ScreenTrigger.SpinDismissAd; }
            else if(num == 22) { result = global::TorneVik.Common.ScreenTrigger.SpinPlayAgainAd; }
            else if(num == 23) { result = global::TorneVik.Common.ScreenTrigger.SpinNone; }
            else if(num == 24) { result = global::TorneVik.Common.ScreenTrigger.TournamentCompleteDismissAd; }
            else if(num == 25) { result = global::TorneVik.Common.ScreenTrigger.TournamentCompletePlayAgainAd; }
            else if(num == 26) { result = global::TorneVik.Common.ScreenTrigger.GarageScreenAd; }
            else if(num == 27) { result = global::TorneVik.Common.ScreenTrigger.GarageUnlockCarAd; }
            else if(num == 28) { result = global::TorneVik.Common.ScreenTrigger.GarageDismissAd; }
            else if(num == 29) { result = global::TorneVik.Common.ScreenTrigger.CoinBonusScreenAd; }
            else if(num == 30) { result = global::TorneVik.Common.ScreenTrigger.CoinBonusDismissAd; }
            else if(num == 31) { result = global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemBonusAd; }
            else if(num == 32) { result = global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemFailureAd; }
            else if(num == 33) { result = global::TorneVik.Common.ScreenTrigger.CoinBonusRedeemRewardedAd; }
            else if(num == 34) { result = global::TorneVik.Common.ScreenTrigger.GarageUnlockSetAd; }
            else if(num == 35) { result = global::TorneVik.Common.ScreenTrigger.PowerupUnlockScreenAd; }
            else if(num == 36) { result = global::TorneVik.Common.ScreenTrigger.PowerupDismissAd; }
            else if(num == 37) { result = global::TorneVik.Common.ScreenTrigger.PowerupUnlockTokenAd; }
            else if(num == 38) { result = global::TorneVik.Common.ScreenTrigger.TournamentCountdownCompleteAd; }
            else if(num == 39) { result = global::TorneVik.Common.ScreenTrigger.GarageScreenScratcherAd; }
            else if(num == 40) { result = global::TorneVik.Common.ScreenTrigger.GarageUnlockScratcherAd; }
            else if(num == 41) { result = global::TorneVik.Common.ScreenTrigger.GarageUnlockScratcherSetAd; }
            else if(num == 42) { result = global::TorneVik.Common.ScreenTrigger.SpinUnlockSpinAd; }
            else if(num == 43) { result = global::TorneVik.Common.ScreenTrigger.FtueComplete; }
            else b.ThrowEnumException(typeof(global::TorneVik.Common.ScreenTrigger), num);
            // Only reached with a value from the table, unless ThrowEnumException returns without
            // throwing.
            return result;
        }
		/// <summary>
		/// Writes an EndGameRewardContext as a flat list of fields 1 to 8 and 10 to 12. Field 9 is
		/// never written here.
		/// </summary>
		private static void Write(global::TorneVik.Common.EndGameRewardContext a, ProtoWriter b)
        {
            // ThrowUnexpectedSubtype rejects subclasses. This writer only knows the members
            // declared on EndGameRewardContext itself, so a derived type's extra data would
            // otherwise be dropped without notice.
            if(((object)a).GetType() != typeof(global::TorneVik.Common.EndGameRewardContext))
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.EndGameRewardContext), ((object)a).GetType());
            // The int members are written even when they are zero, so a reader always sees an
            // explicit value for fields 1, 2, 3, 5, 6 and 11.
            int num = a.Threshold;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            // WriteInt32 encodes negative numbers as 10-byte varints. For example, a Threshold of
            // -1 takes ten bytes, while 100 takes one.
            ProtoWriter.WriteInt32(num, b);
            int num2 = a.WinningBonus;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(num2, b);
            // Multiplier is written as field 3, immediately after WinningBonus in field 2.
            int num3 = a.Multiplier;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(num3, b);
            // CommodityKey is the only string member here.
            string commodityKey = a.CommodityKey;
            // A null key is left out entirely. An empty string is still written as field 4 with a
            // zero length.
            if(commodityKey != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                ProtoWriter.WriteString(commodityKey, b);
            }
            // RewardAmount and EndGameReward, fields 5 and 6, are each always written as plain
            // varints.
            int num4 = a.RewardAmount;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(num4, b);
            int num5 = a.EndGameReward;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32(num5, b);
            // Scratchers is written as a length-delimited sub-message in field 7, and only when it
            // is not null.
            global::TorneVik.Common.InventoryAdjustmentDto scratchers = a.Scratchers;
            if(scratchers != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, b);
                // StartSubItem reserves room for the length prefix, and EndSubItem fills it in
                // once the nested fields are written. Each token has to be passed back to
                // EndSubItem in order, or the framing of the outer message breaks.
                SubItemToken token = ProtoWriter.StartSubItem(scratchers, b);
                {
                    // Nested fields are written by the InventoryAdjustmentDto overload, inside the
                    // frame opened just above.
                    Write(scratchers, b);
                }
                ProtoWriter.EndSubItem(token, b);
            }
            // The flag is always written, as varint 0 or 1, so false is sent explicitly.
            bool endGameRewardEnabled = a.EndGameRewardEnabled;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
            ProtoWriter.WriteBoolean(endGameRewardEnabled, b);
            // PvPAdditionalRewards uses the same sub-message framing as Scratchers, but under
            // field 10.
            global::TorneVik.Common.InventoryAdjustmentDto pvPAdditionalRewards = a.PvPAdditionalRewards;
            if(pvPAdditionalRewards != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, b);
                SubItemToken token2 = ProtoWriter.StartSubItem(pvPAdditionalRewards, b);
                {
                    Write(pvPAdditionalRewards, b);
                }
                ProtoWriter.EndSubItem(token2, b);
            }
            // MinScoreRewardThreshold is always written. Unlike its maximum counterpart below, it
            // has no null form.
            int num6 = a.MinScoreRewardThreshold;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
            ProtoWriter.WriteInt32(num6, b);
            // The nullable maximum is written only when it has a value. A null and an omitted
            // field look the same on the wire, but 0 is sent as field 12 with value 0.
            int? num7 = a.MaxScoreRewardThreshold;
            if(num7 != null)
            {
                // The null check above guarantees a value, so GetValueOrDefault returns the stored
                // number.
                int num8 = num7.GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
                ProtoWriter.WriteInt32(num8, b);
            }
        }
		/// <summary>
		/// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or the
		/// current sub-item. When the caller passes an existing instance, fields are assigned onto
		/// it. Members whose fields are absent keep whatever value they already had.
		/// </summary>
		private static global::TorneVik.Common.EndGameRewardContext Read(global::TorneVik.Common.EndGameRewardContext a, ProtoReader b)
        {
            int num;
            // Fields are accepted in any order. A number that appears twice is applied twice, so
            // the last occurrence wins for scalar members.
            while((num = b.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        // Every case creates the instance only if it is still null. This way the
                        // object is built on the first field seen, whichever number that is.
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext = new global::TorneVik.Common.EndGameRewardContext();
                            // NoteObject registers the new instance with the reader straight after
                            // construction and before any member is set. Reference tracking within
                            // the stream can then resolve to this object.
                            ProtoReader.NoteObject(endGameRewardContext, b);
                            a = endGameRewardContext;
                        }
                        // Each int case reads a varint and assigns it directly. No range check is
                        // applied to any of them.
                        int num2 = b.ReadInt32();
                        a.Threshold = num2;
                        continue;
                    }
                    case 2:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext2 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext2, b);
                            a = endGameRewardContext2;
                        }
                        int num3 = b.ReadInt32();
                        a.WinningBonus = num3;
                        continue;
                    }
                    case 3:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext3 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext3, b);
                            a = endGameRewardContext3;
                        }
                        int num4 = b.ReadInt32();
                        a.Multiplier = num4;
                        continue;
                    }
                    case 4:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext4 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext4, b);
                            a = endGameRewardContext4;
                        }
                        // A string field that is present is assigned, but a null from ReadString
                        // does not overwrite the existing CommodityKey.
                        string text = b.ReadString();
                        if(text != null)
                        {
                            a.CommodityKey = text;
                        }
                        continue;
                    }
                    case 5:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext5 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext5, b);
                            a = endGameRewardContext5;
                        }
                        int num5 = b.ReadInt32();
                        a.RewardAmount = num5;
                        continue;
                    }
                    case 6:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext6 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext6, b);
                            a = endGameRewardContext6;
                        }
                        int num6 = b.ReadInt32();
                        a.EndGameReward = num6;
                        continue;
                    }
                    case 7:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext7 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext7, b);
                            a = endGameRewardContext7;
                        }
                        // The current Scratchers value is passed in, so a field 7 sub-message
                        // merges into that instance rather than replacing it. When it is null, the
                        // nested Read creates a fresh one.
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto = a.Scratchers;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto2 = Read(inventoryAdjustmentDto, b);
                        // EndSubItem has to match the token from StartSubItem. It also checks that
                        // the nested read stopped exactly at the sub-item's length.
                        ProtoReader.EndSubItem(token, b);
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto3 = inventoryAdjustmentDto2;
                        // The assignment is needed only when the nested Read returned a different
                        // instance; assigning the same reference again is harmless.
                        if(inventoryAdjustmentDto3 != null)
                        {
                            a.Scratchers = inventoryAdjustmentDto3;
                        }
                        continue;
                    }
                    case 8:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext8 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext8, b);
                            a = endGameRewardContext8;
                        }
                        // The bool comes from a varint, where 0 is false and any other value is
                        // true.
                        bool flag = b.ReadBoolean();
                        a.EndGameRewardEnabled = flag;
                        continue;
                    }
                    // Field 10 is read the same way as field 7, into PvPAdditionalRewards.
                    case 10:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext9 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext9, b);
                            a = endGameRewardContext9;
                        }
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto4 = a.PvPAdditionalRewards;
                        SubItemToken token2 = ProtoReader.StartSubItem(b);
                        // Passing the existing PvPAdditionalRewards lets repeated field 10 entries
                        // accumulate into one object.
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto5 = Read(inventoryAdjustmentDto4, b);
                        ProtoReader.EndSubItem(token2, b);
                        global::TorneVik.Common.InventoryAdjustmentDto inventoryAdjustmentDto6 = inventoryAdjustmentDto5;
                        if(inventoryAdjustmentDto6 != null)
                        {
                            a.PvPAdditionalRewards = inventoryAdjustmentDto6;
                        }
                        continue;
                    }
                    case 11:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext10 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext10, b);
                            a = endGameRewardContext10;
                        }
                        int num7 = b.ReadInt32();
                        a.MinScoreRewardThreshold = num7;
                        continue;
                    }
                    case 12:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.EndGameRewardContext endGameRewardContext11 = new global::TorneVik.Common.EndGameRewardContext();
                            ProtoReader.NoteObject(endGameRewardContext11, b);
                            a = endGameRewardContext11;
                        }
                        // Wrapping the value in a nullable means a present field always produces a
                        // value, including 0. The property stays as it was only when field 12 is
                        // absent.
                        int? num8 = new int?(b.ReadInt32());
                        a.MaxScoreRewardThreshold = num8;
                        continue;
                    }
                }
                // Unknown numbers reach this point, including field 9, which this serializer never
                // writes. The instance is still created, so a message made only of unknown fields
                // still yields an object.
                if(a == null)
                {
                    global::TorneVik.Common.EndGameRewardContext endGameRewardContext12 = new global::TorneVik.Common.EndGameRewardContext();
                    ProtoReader.NoteObject(endGameRewardContext12, b);
                    a = endGameRewardContext12;
                }
                // SkipField uses the wire type from the header to consume the unknown value. This
                // keeps the reader aligned with the next field.
                b.SkipField();
            }
            // An empty message never enters the loop. It still returns a new instance holding the
            // constructor's defaults rather than null.
            if(a == null)
            {
                global::TorneVik.Common.EndGameRewardContext endGameRewardContext13 = new global::TorneVik.Common.EndGameRewardContext();
                ProtoReader.NoteObject(endGameRewardContext13, b);
                a = endGameRewardContext13;
            }
            return a;
        }
		/// <summary>
		/// Writes a GameListRequest as a user id, a repeated list of game versions, and a flag.
		/// </summary>
		private static void Write(global::TorneVik.Common.GameListRequest a, ProtoWriter b)
        {
            // Only the exact GameListRequest type is accepted, the same rule as for the other
            // message types in this file.
            if(((object)a).GetType() != typeof(global::TorneVik.Common.GameListRequest))
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.GameListRequest), ((object)a).GetType());
            // UserId is always written as field 1, even when it is 0.
            int userId = a.UserId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(userId, b);
            // A null list and an empty list both produce no field 2 at all, so a reader cannot
            // tell them apart.
            List<global::TorneVik.Common.GameVersionDto> existingGames = a.ExistingGames;
            if(existingGames != null)
            {
                List<global::TorneVik.Common.GameVersionDto> list = existingGames;
                // Each element gets its own field 2 header and length prefix. For example, a list
                // of three entries produces three consecutive field 2 records.
                foreach(global::TorneVik.Common.GameVersionDto current in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                    SubItemToken token = ProtoWriter.StartSubItem(current, b);
                    {
                        // Each element is written by the GameVersionDto overload, inside its own
                        // sub-item frame.
                        Write(current, b);
                    }
                    ProtoWriter.EndSubItem(token, b);
                }
            }
            // IncludeMessageCounts is always written as field 3, as varint 0 or 1.
            bool includeMessageCounts = a.IncludeMessageCounts;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteBoolean(includeMessageCounts, b);
        }
		/// <summary>
		/// Reads a GameListRequest. Repeated field 2 entries are collected into ExistingGames, and
		/// anything unrecognised is skipped.
		/// </summary>
		private static global::TorneVik.Common.GameListRequest Read(global::TorneVik.Common.GameListRequest a, ProtoReader b)
        {
            int num;
            while((num = b.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.GameListRequest gameListRequest = new global::TorneVik.Common.GameListRequest();
                            ProtoReader.NoteObject(gameListRequest, b);
                            a = gameListRequest;
                        }
                        int num2 = b.ReadInt32();
                        a.UserId = num2;
                        continue;
                    }
                    case 2:
                    {
						if(a == null)
						{
							global::TorneVik.Common.GameListRequest gameListRequest2 = new global::TorneVik.Common.GameListRequest();
							ProtoReader.NoteObject(gameListRequest2, b);
							a = gameListRequest2;
						}
                        // An existing list is reused, so the games decoded here are appended after
                        // any entries it already holds. A new list is made only when the property
                        // is null.
                        List<global::TorneVik.Common.GameVersionDto> existingGames = a.ExistingGames;
                        List<global::TorneVik.Common.GameVersionDto> list = existingGames;
                        if (existingGames == null)
                        {
                            list = new List<global::TorneVik.Common.GameVersionDto>();
                        }
                        // The current field number is kept so the loop below keeps going only
                        // while the next header carries that same number.
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            // Each element is its own length-delimited sub-item. It is bracketed
                            // by its own StartSubItem and EndSubItem pair.
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            // Passing null makes the GameVersionDto reader build a new instance
                            // for every element instead of merging into a previous one.
                            global::TorneVik.Common.GameVersionDto value = Read((global::TorneVik.Common.GameVersionDto)null, b);
                            ProtoReader.EndSubItem(token, b);
                            // Elements are appended in the order they appear in the stream.
                            list.Add(value);
                        }
                        while (b.TryReadFieldHeader(fieldNumber));
                        // The reference comparison tells a reused list apart from a newly made
                        // one. Only a new list needs to be assigned back to the property.
                        List<global::TorneVik.Common.GameVersionDto> newGames = (object)list == (object)existingGames ? null : list;
                        if (newGames != null)
                        {
                            // After this assignment, a later run of field 2 entries, for example
                            // one separated by field 3, appends to the same list. For instance,
                            // two entries, then field 3, then one more entry end up as a
                            // three-element list.
                            a.ExistingGames = newGames;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.GameListRequest gameListRequest3 = new global::TorneVik.Common.GameListRequest();
                            ProtoReader.NoteObject(gameListRequest3, b);
                            a = gameListRequest3;
                        }
                        // The flag is read as a varint and assigned directly. A repeated field 3
                        // leaves the last value in place.
                        bool flag = b.ReadBoolean();
                        a.IncludeMessageCounts = flag;
                        continue;
                    }
                }
                // Unknown field numbers still cause the instance to be created before they are
                // skipped.
                if(a == null)
                {
                    global::TorneVik.Common.GameListRequest gameListRequest4 = new global::TorneVik.Common.GameListRequest();
                    ProtoReader.NoteObject(gameListRequest4, b);
                    a = gameListRequest4;
                }
                b.SkipField();
            }
            // A request with no fields returns a new, default-constructed instance.
            if(a == null)
            {
                global::TorneVik.Common.GameListRequest gameListRequest5 = new global::TorneVik.Common.GameListRequest();
                ProtoReader.NoteObject(gameListRequest5, b);
                a = gameListRequest5;
            }
            return a;
        }
		/// <summary>
		/// GameMode is written by a straight cast to int. Any numeric value is therefore sent as
		/// is, including one that matches no declared member.
		/// </summary>
		private static void Write(global::TorneVik.Common.GameMode a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }
		/// <summary>
		/// Reads the varint and casts it without checking it against the declared members. An
		/// undefined number comes through as an unnamed GameMode value, not as an error.
		/// </summary>
		private static global::TorneVik.Common.GameMode Read(global::TorneVik.Common.GameMode a, ProtoReader b)
        {
            global::TorneVik.Common.GameMode result = (global::TorneVik.Common.GameMode)b.ReadInt32();
            return result;
        }
		/// <summary>
		/// GameOutcome uses the same field 1 varint and cast as GameMode.
		/// </summary>
		private static void Write(global::TorneVik.Common.GameOutcome a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }
		/// <summary>
		/// As with GameMode, any int read here becomes a GameOutcome without any range check.
		/// </summary>
		private static global::TorneVik.Common.GameOutcome Read(global::TorneVik.Common.GameOutcome a, ProtoReader b)
        {
            global::TorneVik.Common.GameOutcome result = (global::TorneVik.Common.GameOutcome)b.ReadInt32();
            return result;
        }
		/// <summary>
		/// GameStatus is written the same way, as field 1 holding the cast int.
		/// </summary>
		private static void Write(global::TorneVik.Common.GameStatus a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }
		/// <summary>
		/// GameStatus values are cast back directly, so numbers outside the declared set pass
		/// through unchanged.
		/// </summary>
		private static global::TorneVik.Common.GameStatus Read(global::TorneVik.Common.GameStatus a, ProtoReader b)
        {
            global::TorneVik.Common.GameStatus result = (global::TorneVik.Common.GameStatus)b.ReadInt32();
            return result;
        }
		/// <summary>
		/// Writes a GameVersionDto as an optional game id string and an unsigned version number.
		/// </summary>
		private static void Write(global::TorneVik.Common.GameVersionDto a, ProtoWriter b)
        {
            if(((object)a).GetType() != typeof(global::TorneVik.Common.GameVersionDto))
                ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.GameVersionDto), ((object)a).GetType());
            // A null GameId omits field 1. An empty string is still written.
            string gameId = a.GameId;
            if(gameId != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                ProtoWriter.WriteString(gameId, b);
            }
            // Version is written as an unsigned varint. For example, 300 takes two bytes, and
            // values near ulong.MaxValue take ten.
            ulong version = a.Version;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteUInt64(version, b);
        }
		/// <summary>
		/// Reads a GameVersionDto with the same lazy creation and merge rules as the other message
		/// readers here. GameListRequest calls it with null, so each element it reads is a new
		/// instance.
		/// </summary>
		private static global::TorneVik.Common.GameVersionDto Read(global::TorneVik.Common.GameVersionDto a, ProtoReader b)
        {
            int num;
            while((num = b.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.GameVersionDto gameVersionDto = new global::TorneVik.Common.GameVersionDto();
                            ProtoReader.NoteObject(gameVersionDto, b);
                            a = gameVersionDto;
                        }
                        // A present field 1 replaces GameId, unless ReadString returns null.
                        string text = b.ReadString();
                        if(text != null)
                        {
                            a.GameId = text;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if(a == null)
                        {
                            global::TorneVik.Common.GameVersionDto gameVersionDto2 = new global::TorneVik.Common.GameVersionDto();
                            ProtoReader.NoteObject(gameVersionDto2, b);
                            a = gameVersionDto2;
                        }
                        // Version is read back with ReadUInt64, matching the unsigned writer, so
                        // the full ulong range round-trips.
                        ulong num2 = b.ReadUInt64();
                        a.Version = num2;
                        continue;
                    }
                }
                // Any field other than 1 or 2 is skipped after the instance is created.
                if(a == null)
                {
                    global::TorneVik.Common.GameVersionDto gameVersionDto3 = new global::TorneVik.Common.GameVersionDto();
                    ProtoReader.NoteObject(gameVersionDto3, b);
                    a = gameVersionDto3;
                }
                b.SkipField();
            }
            // A zero-length sub-item reaches this point with no instance yet. It yields a
            // GameVersionDto holding the constructor's defaults.
            if(a == null)
            {
                global::TorneVik.Common.GameVersionDto gameVersionDto4 = new global::TorneVik.Common.GameVersionDto();
                ProtoReader.NoteObject(gameVersionDto4, b);
                a = gameVersionDto4;
            }
            return a;
        }
    }
}

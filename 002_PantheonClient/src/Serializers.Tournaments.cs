/*
 * Converts tournament and leaderboard messages to and from the Protocol Buffers wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each Write overload first insists on the exact
 * declared type, then emits members as numbered fields, calling the matching overload for nested
 * messages between StartSubItem and EndSubItem. Each Read overload loops over field headers until
 * none remain, creating its target on the first field unless the caller passed one in. Nested
 * reads hand in the current member so incoming data merges into it, and unknown field numbers are
 * skipped so messages carrying extra fields still decode.
 */
#define CSHARP30
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using System.ComponentModel;
using global::TorneVik.Common;
namespace Pantheon.Client
{
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Decodes a response wrapper whose payload is a leaderboard user-info message: field 1 is
    /// Error, 2 IsSuccess, 3 Trace and 101 Data. A null instance means a new object is built; a
    /// non-null one has the stream's fields written over or merged into it.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      // ReadFieldHeader returns the next field number, or 0 at the end of the stream or of the
      // enclosing sub-item, which ends the loop. Fields may come in any order, and a repeated
      // number overwrites a scalar or merges a sub-message again.
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            // The object is created lazily on the first field so that a caller-supplied instance
            // is kept; NoteObject registers the new object with the reader straight after
            // construction and before any nested read.
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
              ProtoReader.NoteObject(instance, source);
            }
            // The current Error is passed to the Error overload of Read so an existing object is
            // updated rather than replaced; StartSubItem reads the length prefix and limits the
            // nested read to that many bytes, and EndSubItem checks the limit was met.
            Error error = instance.Error;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            Error error2 = Read(error, source);
            ProtoReader.EndSubItem(token1, source);
            Error error1 = error2;
            // A null result leaves the existing Error as it was.
            if (error1 != null)
            {
              instance.Error = error1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
              ProtoReader.NoteObject(instance, source);
            }
            instance.IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
              ProtoReader.NoteObject(instance, source);
            }
            string str = source.ReadString();
            if (str != null)
            {
              instance.Trace = str;
              continue;
            }
            continue;
          // Field 101 is length-delimited, so its tag is 101 × 8 + 2 = 810, which needs two varint
          // bytes on the wire where fields 1 to 15 need one.
          case 101:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
              ProtoReader.NoteObject(instance, source);
            }
            LeaderboardUserInfoResponse userInfoResponse = instance.Data;
            SubItemToken token2 = ProtoReader.StartSubItem(source);
            LeaderboardUserInfoResponse infoResponse = Read(userInfoResponse, source);
            ProtoReader.EndSubItem(token2, source);
            LeaderboardUserInfoResponse infoResponse1 = infoResponse;
            if (infoResponse1 != null)
            {
              instance.Data = infoResponse1;
              continue;
            }
            continue;
          // An unrecognised field is skipped according to its wire type; the instance is still
          // created, so seeing any field always yields an object.
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      // A message with no fields, such as a zero-length sub-item, still produces a fresh object,
      // so this method never returns null.
      if (instance == null)
      {
        instance = new global::TorneVik.Common.Response<global::TorneVik.Common.LeaderboardUserInfoResponse>();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }

    /// <summary>
    /// UserId and Invited are written unconditionally, even when 0 or false, and Player only when
    /// set. Example: UserId 5, Invited true, no Player gives the bytes 08 05 10 01, where 08 is
    /// field 1 as a varint and 10 is field 2 as a varint. A negative UserId is sign-extended by
    /// WriteInt32 and takes ten bytes.
    /// </summary>
    private static void Write(global::TorneVik.Common.PlayerEntry obj, global::ProtoBuf.ProtoWriter dest)
    {
      // A derived object is rejected because this overload only knows the fields of PlayerEntry
      // itself and would silently drop the rest.
      if (obj.GetType() != typeof (global::TorneVik.Common.PlayerEntry))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.PlayerEntry), obj.GetType());
      int userId = obj.UserId;
      ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(userId, dest);
      bool invited = obj.Invited;
      ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteBoolean(invited, dest);
      UserInfo player = obj.Player;
      // Player is the last field, so returning here simply leaves field 3 out of the message.
      if (player == null)
        return;
      // WireType.String marks a length-delimited field; StartSubItem reserves the length prefix,
      // the UserInfo overload of Write fills the body, and EndSubItem writes the final length.
      ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(player, dest);
      Write(player, dest);
      ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Decodes PlayerEntry from fields 1 to 3; any field absent from the stream keeps the
    /// instance's existing value, or the type default on a new object.
    /// </summary>
    private static global::TorneVik.Common.PlayerEntry Read(global::TorneVik.Common.PlayerEntry instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.PlayerEntry();
              ProtoReader.NoteObject(instance, source);
            }
            instance.UserId = source.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.PlayerEntry();
              ProtoReader.NoteObject(instance, source);
            }
            instance.Invited = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.PlayerEntry();
              ProtoReader.NoteObject(instance, source);
            }
            // The existing Player is handed to the UserInfo overload of Read so incoming fields
            // merge into it, and it is replaced only by a non-null result.
            UserInfo userInfo = instance.Player;
            SubItemToken token = ProtoReader.StartSubItem(source);
            UserInfo infoRead = Read(userInfo, source);
            ProtoReader.EndSubItem(token, source);
            UserInfo infoRead1 = infoRead;
            if (infoRead1 != null)
            {
              instance.Player = infoRead1;
              continue;
            }
            continue;
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.PlayerEntry();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      if (instance == null)
      {
        instance = new global::TorneVik.Common.PlayerEntry();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }

    /// <summary>
    /// Key and CategoryKey are written only when non-null, while Quantity, ItemType and IsHidden
    /// are always written. Quantity goes out through BclHelpers as a length-delimited sub-message,
    /// which is why its header uses WireType.String even though the value is numeric.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentCommodity obj, global::ProtoBuf.ProtoWriter dest)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.TournamentCommodity))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.TournamentCommodity), obj.GetType());
      string key = obj.Key;
      if (key != null)
      {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(key, dest);
      }
      string categoryKey = obj.CategoryKey;
      if (categoryKey != null)
      {
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(categoryKey, dest);
      }
      decimal quantity = obj.Quantity;
      ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      BclHelpers.WriteDecimal(quantity, dest);
      CommodityItemType commodityItemType = obj.ItemType;
      ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      // Only Unknown, written as 0, and Virtual, written as 2, have wire values; any other value
      // makes ThrowEnumException raise an error, so a new enum member needs a case both here and
      // in the matching switch in Read.
      switch (commodityItemType)
      {
        case CommodityItemType.Unknown:
          ProtoWriter.WriteInt32(0, dest);
          break;
        case CommodityItemType.Virtual:
          ProtoWriter.WriteInt32(2, dest);
          break;
        default:
          ProtoWriter.ThrowEnumException(dest, commodityItemType);
          break;
      }
      // Field 6 directly follows field 4; field 5 is not written here, and the matching Read sends
      // it to its default branch, which skips it.
      bool isHidden = obj.IsHidden;
      ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteBoolean(isHidden, dest);
    }

    /// <summary>
    /// Decodes TournamentCommodity from fields 1, 2, 3, 4 and 6; each one replaces the
    /// corresponding member outright, since none of them is a nested message.
    /// </summary>
    private static global::TorneVik.Common.TournamentCommodity Read(global::TorneVik.Common.TournamentCommodity instance, global::ProtoBuf.ProtoReader source)
    {
      // The enum local is created once with the type's zero value and is overwritten by the
      // field-4 switch before each assignment to ItemType.
      CommodityItemType commodityItemType = new CommodityItemType();
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            string str1 = source.ReadString();
            if (str1 != null)
            {
              instance.Key = str1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            string str2 = source.ReadString();
            if (str2 != null)
            {
              instance.CategoryKey = str2;
              continue;
            }
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            // ReadDecimal consumes the length-delimited form that WriteDecimal produces, so both
            // ends must encode Quantity with BclHelpers.
            decimal dec = BclHelpers.ReadDecimal(source);
            instance.Quantity = dec;
            continue;
          case 4:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            // The wire value is mapped back explicitly: 0 becomes Unknown and 2 becomes Virtual,
            // while a value such as 1 or 3 makes ThrowEnumException raise an error before ItemType
            // is assigned.
            int itemTypeValue = source.ReadInt32();
            switch (itemTypeValue)
            {
              case 0:
                commodityItemType = CommodityItemType.Unknown;
                break;
              case 2:
                commodityItemType = CommodityItemType.Virtual;
                break;
              default:
                source.ThrowEnumException(typeof (CommodityItemType), itemTypeValue);
                break;
            }
            instance.ItemType = commodityItemType;
            continue;
          case 6:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            instance.IsHidden = source.ReadBoolean();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentCommodity();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      if (instance == null)
      {
        instance = new global::TorneVik.Common.TournamentCommodity();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }

    /// <summary>
    /// All five fields of TournamentDto are optional and are left out when null; nested metadata,
    /// standings and player data each go through their own Write overload inside a length-prefixed
    /// sub-item.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentDto obj, global::ProtoBuf.ProtoWriter dest)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.TournamentDto))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.TournamentDto), obj.GetType());
      TournamentHeaderDto tournamentMetadata = obj.TournamentMetadata;
      if (tournamentMetadata != null)
      {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(tournamentMetadata, dest);
        Write(tournamentMetadata, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      string leaderboardId = obj.LeaderboardId;
      if (leaderboardId != null)
      {
        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(leaderboardId, dest);
      }
      // Each Standings element is written as its own field-3 entry with its own length prefix, so
      // a list of two gives two separate 0x1A tags. An empty list writes nothing at all, so on
      // reading it looks the same as a missing one.
      List<TournamentRankStandingDto> standings = obj.Standings;
      if (standings != null)
      {
        foreach (TournamentRankStandingDto tournamentRankStandingDto in standings)
        {
          ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          SubItemToken token = ProtoWriter.StartSubItem(tournamentRankStandingDto, dest);
          Write(tournamentRankStandingDto, dest);
          ProtoWriter.EndSubItem(token, dest);
        }
      }
      ActiveTournamentPlayerDto playerData = obj.PlayerData;
      if (playerData != null)
      {
        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(playerData, dest);
        Write(playerData, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      string playerLeaderboardId = obj.BuddiesLeaderboardId;
      if (playerLeaderboardId != null)
      {
        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(playerLeaderboardId, dest);
      }
    }

    /// <summary>
    /// Decodes TournamentDto; the nested header and player data merge into existing members, and
    /// standings entries are appended to a list.
    /// </summary>
    private static global::TorneVik.Common.TournamentDto Read(global::TorneVik.Common.TournamentDto instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            TournamentHeaderDto tournamentMetadata = instance.TournamentMetadata;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            TournamentHeaderDto tournamentHeaderDto = Read(tournamentMetadata, source);
            ProtoReader.EndSubItem(token1, source);
            TournamentHeaderDto tournamentHeaderDto1 = tournamentHeaderDto;
            if (tournamentHeaderDto1 != null)
            {
              instance.TournamentMetadata = tournamentHeaderDto1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            string str1 = source.ReadString();
            if (str1 != null)
            {
              instance.LeaderboardId = str1;
              continue;
            }
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            // The original list reference is kept in a second variable so the code can later tell
            // whether it created a new list; when Standings already exists, entries are appended
            // to it in place.
            List<TournamentRankStandingDto> rankStandingDtoList1 = instance.Standings;
            List<TournamentRankStandingDto> tournamentRankStandingDtoList = rankStandingDtoList1;
            if (rankStandingDtoList1 == null)
              rankStandingDtoList1 = new List<TournamentRankStandingDto>();
            // FieldNumber holds 3, so TryReadFieldHeader only consumes the next header if it is
            // field 3 again; three adjacent field-3 entries therefore add three items in one pass,
            // and any other header is left for the outer loop. Field-3 entries separated by other
            // fields re-enter this case and append to the same list, which is already set on the
            // instance by then.
            int fieldNumber1 = source.FieldNumber;
            do
            {
              SubItemToken token2 = ProtoReader.StartSubItem(source);
              // Each entry starts from null, so a fresh TournamentRankStandingDto is built for
              // every element; elements already in the list are never merged with incoming data.
              TournamentRankStandingDto rankStandingDto = Read((TournamentRankStandingDto) null, source);
              ProtoReader.EndSubItem(token2, source);
              rankStandingDtoList1.Add(rankStandingDto);
            }
            while (source.TryReadFieldHeader(fieldNumber1));
            // The member is assigned only when a new list was created, because an existing list
            // already holds the appended items.
            if (tournamentRankStandingDtoList != rankStandingDtoList1)
            {
              instance.Standings = rankStandingDtoList1;
              continue;
            }
            continue;
          case 4:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            ActiveTournamentPlayerDto playerData = instance.PlayerData;
            SubItemToken token3 = ProtoReader.StartSubItem(source);
            ActiveTournamentPlayerDto tournamentPlayerDto = Read(playerData, source);
            ProtoReader.EndSubItem(token3, source);
            ActiveTournamentPlayerDto tournamentPlayerDto1 = tournamentPlayerDto;
            if (tournamentPlayerDto1 != null)
            {
              instance.PlayerData = tournamentPlayerDto1;
              continue;
            }
            continue;
          case 5:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            string str2 = source.ReadString();
            if (str2 != null)
            {
              instance.BuddiesLeaderboardId = str2;
              continue;
            }
            continue;
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentDto();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      if (instance == null)
      {
        instance = new global::TorneVik.Common.TournamentDto();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }

    /// <summary>
    /// IsSuccess is always written, and Error, Trace and Data only when non-null. Data uses field
    /// 101 and comes last, so the early return on a null Data just leaves that field out.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto> obj, global::ProtoBuf.ProtoWriter dest)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>), obj.GetType());
      Error error = obj.Error;
      if (error != null)
      {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(error, dest);
        Write(error, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      bool isSuccess = obj.IsSuccess;
      ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteBoolean(isSuccess, dest);
      string trace = obj.Trace;
      if (trace != null)
      {
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(trace, dest);
      }
      TournamentDto data = obj.Data;
      if (data == null)
        return;
      ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
      SubItemToken token1 = ProtoWriter.StartSubItem(data, dest);
      Write(data, dest);
      ProtoWriter.EndSubItem(token1, dest);
    }

    /// <summary>
    /// Decodes a response wrapper holding a TournamentDto, with the same field numbers, lazy
    /// creation and merge rules as the leaderboard variant at the top of this class.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto> Read(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto> instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
              ProtoReader.NoteObject(instance, source);
            }
            Error error = instance.Error;
            SubItemToken token1 = ProtoReader.StartSubItem(source);
            Error error2 = Read(error, source);
            ProtoReader.EndSubItem(token1, source);
            Error error1 = error2;
            if (error1 != null)
            {
              instance.Error = error1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
              ProtoReader.NoteObject(instance, source);
            }
            instance.IsSuccess = source.ReadBoolean();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
              ProtoReader.NoteObject(instance, source);
            }
            string str = source.ReadString();
            if (str != null)
            {
              instance.Trace = str;
              continue;
            }
            continue;
          case 101:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
              ProtoReader.NoteObject(instance, source);
            }
            TournamentDto tournamentDto = instance.Data;
            SubItemToken token2 = ProtoReader.StartSubItem(source);
            // The existing Data is passed to the TournamentDto overload of Read, so a second
            // field-101 entry merges into the first rather than replacing it.
            TournamentDto tournamentDto1 = Read(tournamentDto, source);
            ProtoReader.EndSubItem(token2, source);
            TournamentDto tournamentDto2 = tournamentDto1;
            if (tournamentDto2 != null)
            {
              instance.Data = tournamentDto2;
              continue;
            }
            continue;
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      if (instance == null)
      {
        instance = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentDto>();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }

    /// <summary>
    /// UserId and IncentivizedVideoOverrideCost are always written; the three strings are written
    /// only when non-null, and ExpectedEntryCost only when it has a value, so a null cost sends no
    /// field 5 and the reader's member is left untouched.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentEntryRequest obj, global::ProtoBuf.ProtoWriter dest)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.TournamentEntryRequest))
        TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.TournamentEntryRequest), obj.GetType());
      string tournamentId = obj.TournamentId;
      if (tournamentId != null)
      {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(tournamentId, dest);
      }
      int userId = obj.UserId;
      ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(userId, dest);
      string gameId = obj.GameId;
      if (gameId != null)
      {
        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(gameId, dest);
      }
      string entryCommodityKey = obj.ExpectedEntryCommodityKey;
      if (entryCommodityKey != null)
      {
        ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        ProtoWriter.WriteString(entryCommodityKey, dest);
      }
      decimal? expectedEntryCost = obj.ExpectedEntryCost;
      if (expectedEntryCost.HasValue)
      {
        // After the HasValue check, GetValueOrDefault returns the stored value rather than a
        // default.
        decimal valueOrDefault = expectedEntryCost.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        BclHelpers.WriteDecimal(valueOrDefault, dest);
      }
      bool overrideCost = obj.IncentivizedVideoOverrideCost;
      // The last field number here is 7; field 6 is neither written nor read for this type, so a
      // stream containing it falls to the reader's default branch.
      ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteBoolean(overrideCost, dest);
    }

    /// <summary>
    /// Decodes TournamentEntryRequest; each field replaces its member, and fields missing from the
    /// stream keep what the instance already held.
    /// </summary>
    private static global::TorneVik.Common.TournamentEntryRequest Read(global::TorneVik.Common.TournamentEntryRequest instance, global::ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            string str1 = source.ReadString();
            if (str1 != null)
            {
              instance.TournamentId = str1;
              continue;
            }
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            instance.UserId = source.ReadInt32();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            string str2 = source.ReadString();
            if (str2 != null)
            {
              instance.GameId = str2;
              continue;
            }
            continue;
          case 4:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            string str3 = source.ReadString();
            if (str3 != null)
            {
              instance.ExpectedEntryCommodityKey = str3;
              continue;
            }
            continue;
          case 5:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            // The decoded decimal is wrapped in a nullable; ExpectedEntryCost stays null on a new
            // object only when field 5 never appears.
            decimal? nullable = new decimal?(BclHelpers.ReadDecimal(source));
            instance.ExpectedEntryCost = nullable;
            continue;
          case 7:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            // The flag from field 7 replaces any previous value, and a later field-7 entry in the
            // same message would win.
            instance.IncentivizedVideoOverrideCost = source.ReadBoolean();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::TorneVik.Common.TournamentEntryRequest();
              ProtoReader.NoteObject(instance, source);
            }
            source.SkipField();
            continue;
        }
      if (instance == null)
      {
        instance = new global::TorneVik.Common.TournamentEntryRequest();
        ProtoReader.NoteObject(instance, source);
      }
      return instance;
    }
  }
}

#endregion
#pragma warning restore 1591, 0612, 3021

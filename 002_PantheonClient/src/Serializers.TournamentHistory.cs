/*
 * Serializes and deserializes the tournament header, tournament history entry, history response,
 * history response wrapper and invite request types with protobuf-net's ProtoWriter and
 * ProtoReader. Each Write overload first rejects derived instances, then emits fields in ascending
 * field-number order, omitting null references and writing non-nullable values unconditionally.
 * Each Read overload loops over field headers, creates its object on the first field, merges into
 * any instance it is given, and skips unknown fields. Nested messages and collection elements go
 * through the other Write and Read overloads of this class, each wrapped in a
 * StartSubItem/EndSubItem pair whose token must be passed back unchanged.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace Pantheon.Client
{
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Emits fields 1 to 13, with Start, Type, Status, SortOrder and DynamicallySharded always
    /// written, even at their default values.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentHeaderDto value, global::ProtoBuf.ProtoWriter writer)
    {
      // Only the exact type is accepted, so an instance of a derived class throws instead of being
      // written with just these base fields.
      if (value.GetType() != typeof(global::TorneVik.Common.TournamentHeaderDto))
      {
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentHeaderDto), value.GetType());
      }

      // A null string writes neither header nor value, so on reading the property keeps whatever
      // the target object already had.
      string id = value.Id;
      if (id != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(id, writer);
      }

      string name = value.Name;
      if (name != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }

      string description = value.Description;
      if (description != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(description, writer);
      }

      // Start is not nullable, so a default DateTime is still written and read back rather than
      // treated as absent.
      global::System.DateTime start = value.Start;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.BclHelpers.WriteDateTime(start, writer);

      // End and LastEntry are nullable: when empty the field is omitted, and Read then leaves the
      // property null on a new object.
      global::System.DateTime? end = value.End;
      if (end.HasValue)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(end.Value, writer);
      }

      global::System.DateTime? lastEntry = value.LastEntry;
      if (lastEntry.HasValue)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.BclHelpers.WriteDateTime(lastEntry.Value, writer);
      }

      global::TorneVik.Common.TournamentType type = value.Type;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      // Only underlying values 0 to 5 are written; for example a Type cast from 6 or -1 throws
      // through ThrowEnumException instead of reaching the stream.
      int typeValue = (int)type;
      if (typeValue >= 0 && typeValue <= 5)
      {
        global::ProtoBuf.ProtoWriter.WriteInt32(typeValue, writer);
      }
      else
      {
        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, type);
      }

      // Each commodity is its own field-8 sub-message, so an empty list writes nothing and reads
      // back the same as a null list.
      global::System.Collections.Generic.List<global::TorneVik.Common.TournamentCommodity> entryCost = value.EntryCost;
      if (entryCost != null)
      {
        foreach (global::TorneVik.Common.TournamentCommodity commodity in entryCost)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
          // The token records where the length-prefixed sub-message started; EndSubItem needs that
          // same token to close it, so the three calls must stay together in this order.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(commodity, writer);
          Write(commodity, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }

      global::TorneVik.Common.TournamentStatus status = value.Status;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      int statusValue = (int)status;
      if (statusValue >= 0 && statusValue <= 5)
      {
        global::ProtoBuf.ProtoWriter.WriteInt32(statusValue, writer);
      }
      else
      {
        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, status);
      }

      string iconUrl = value.IconUrl;
      if (iconUrl != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(iconUrl, writer);
      }

      global::System.Collections.Generic.Dictionary<string, string> metadata = value.Metadata;
      if (metadata != null)
      {
        // Each dictionary entry becomes a separate field-11 sub-message holding the key and value,
        // written by the KeyValuePair overload of Write.
        foreach (global::System.Collections.Generic.KeyValuePair<string, string> entry in metadata)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
          // Unlike the commodity and other nested messages, no object is handed to StartSubItem
          // here, because the entry is a struct.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(entry, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }

      // SortOrder and DynamicallySharded are always written, so a zero or false value still
      // produces a field header and value.
      int sortOrder = value.SortOrder;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sortOrder, writer);

      bool dynamicallySharded = value.DynamicallySharded;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(dynamicallySharded, writer);
    }

    /// <summary>
    /// Fills the given instance, or a new one when value is null, from the current message, and
    /// always returns a non-null object.
    /// </summary>
    private static global::TorneVik.Common.TournamentHeaderDto Read(global::TorneVik.Common.TournamentHeaderDto value, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends the
      // loop.
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        // The object is created only once a field has been seen and is registered with the reader
        // through NoteObject straight away.
        if (value == null)
        {
          value = new global::TorneVik.Common.TournamentHeaderDto();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }

        switch (field)
        {
          case 1:
          {
            string text = reader.ReadString();
            if (text != null)
            {
              value.Id = text;
            }
            break;
          }
          case 2:
          {
            string text = reader.ReadString();
            if (text != null)
            {
              value.Name = text;
            }
            break;
          }
          case 3:
          {
            string text = reader.ReadString();
            if (text != null)
            {
              value.Description = text;
            }
            break;
          }
          case 4:
            // Each date field arrives through BclHelpers as a length-delimited value and
            // overwrites any date already on the object.
            value.Start = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
            break;
          case 5:
            value.End = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
            break;
          case 6:
            value.LastEntry = global::ProtoBuf.BclHelpers.ReadDateTime(reader);
            break;
          case 7:
          {
            int raw = reader.ReadInt32();
            // The same 0 to 5 range as in Write applies on input: a raw 3 is cast to the enum,
            // while a raw 7 throws before any assignment.
            if (raw < 0 || raw > 5)
            {
              reader.ThrowEnumException(typeof(global::TorneVik.Common.TournamentType), raw);
            }
            value.Type = (global::TorneVik.Common.TournamentType)raw;
            break;
          }
          case 8:
          {
            // An existing EntryCost list is appended to rather than replaced, so reading into a
            // populated object merges the two.
            global::System.Collections.Generic.List<global::TorneVik.Common.TournamentCommodity> existing = value.EntryCost;
            global::System.Collections.Generic.List<global::TorneVik.Common.TournamentCommodity> list = existing ?? new global::System.Collections.Generic.List<global::TorneVik.Common.TournamentCommodity>();
            int fieldNumber = reader.FieldNumber;
            // The header for the first element is already consumed; TryReadFieldHeader reads the
            // next header only if it carries the same field number, so a run of three consecutive
            // field-8 elements is read in one pass of this case.
            do
            {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              global::TorneVik.Common.TournamentCommodity commodity = Read(default(global::TorneVik.Common.TournamentCommodity), reader);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
              list.Add(commodity);
            } while (reader.TryReadFieldHeader(fieldNumber));
            // The property is assigned only when a new list had to be made, since additions to an
            // existing list already show through it.
            if (!ReferenceEquals(existing, list))
            {
              value.EntryCost = list;
            }
            break;
          }
          case 9:
          {
            int raw = reader.ReadInt32();
            if (raw < 0 || raw > 5)
            {
              reader.ThrowEnumException(typeof(global::TorneVik.Common.TournamentStatus), raw);
            }
            value.Status = (global::TorneVik.Common.TournamentStatus)raw;
            break;
          }
          case 10:
          {
            string text = reader.ReadString();
            if (text != null)
            {
              value.IconUrl = text;
            }
            break;
          }
          case 11:
          {
            global::System.Collections.Generic.Dictionary<string, string> existing = value.Metadata;
            // An existing Metadata dictionary is extended, so keys already in it count when the
            // entries below are added.
            global::System.Collections.Generic.Dictionary<string, string> dictionary = existing ?? new global::System.Collections.Generic.Dictionary<string, string>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              global::System.Collections.Generic.KeyValuePair<string, string> entry = Read(default(global::System.Collections.Generic.KeyValuePair<string, string>), reader);
              global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
              // Dictionary.Add throws on a key that is already present, whether it came earlier in
              // the stream or from the existing dictionary.
              dictionary.Add(entry.Key, entry.Value);
            } while (reader.TryReadFieldHeader(fieldNumber));
            if (!ReferenceEquals(existing, dictionary))
            {
              value.Metadata = dictionary;
            }
            break;
          }
          case 12:
            value.SortOrder = reader.ReadInt32();
            break;
          case 13:
            value.DynamicallySharded = reader.ReadBoolean();
            break;
          // Field numbers not listed here are consumed and ignored, so data with extra fields
          // still reads.
          default:
            reader.SkipField();
            break;
        }
      }

      // A message with no fields at all, such as a zero-length sub-message, still yields a new
      // empty object rather than null.
      if (value == null)
      {
        value = new global::TorneVik.Common.TournamentHeaderDto();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes the header as field 1 and the player as field 2, each as a nested message and each
    /// only when non-null.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentHistoryDto value, global::ProtoBuf.ProtoWriter writer)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.TournamentHistoryDto))
      {
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentHistoryDto), value.GetType());
      }

      global::TorneVik.Common.TournamentHeaderDto tournamentMetadata = value.TournamentMetadata;
      if (tournamentMetadata != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tournamentMetadata, writer);
        Write(tournamentMetadata, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }

      global::TorneVik.Common.FinishedTournamentPlayerDto tournamentPlayer = value.TournamentPlayer;
      if (tournamentPlayer != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tournamentPlayer, writer);
        Write(tournamentPlayer, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Follows the same loop, lazy creation and final fallback as the header Read, with both fields
    /// as nested messages.
    /// </summary>
    private static global::TorneVik.Common.TournamentHistoryDto Read(global::TorneVik.Common.TournamentHistoryDto value, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          value = new global::TorneVik.Common.TournamentHistoryDto();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }

        switch (field)
        {
          case 1:
          {
            // The current header is passed in, so a second field-1 occurrence merges into the
            // object read first instead of replacing it.
            global::TorneVik.Common.TournamentHeaderDto existing = value.TournamentMetadata;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::TorneVik.Common.TournamentHeaderDto header = Read(existing, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (header != null)
            {
              value.TournamentMetadata = header;
            }
            break;
          }
          case 2:
          {
            // The player is read the same way, merging into the current TournamentPlayer through
            // that type's Read overload.
            global::TorneVik.Common.FinishedTournamentPlayerDto existing = value.TournamentPlayer;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::TorneVik.Common.FinishedTournamentPlayerDto player = Read(existing, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (player != null)
            {
              value.TournamentPlayer = player;
            }
            break;
          }
          default:
            reader.SkipField();
            break;
        }
      }

      if (value == null)
      {
        value = new global::TorneVik.Common.TournamentHistoryDto();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes every history entry as a repeated field-1 sub-message; a null list writes nothing.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentHistoryResponse value, global::ProtoBuf.ProtoWriter writer)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.TournamentHistoryResponse))
      {
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentHistoryResponse), value.GetType());
      }

      global::System.Collections.Generic.List<global::TorneVik.Common.TournamentHistoryDto> tournamentHistory = value.TournamentHistory;
      if (tournamentHistory != null)
      {
        foreach (global::TorneVik.Common.TournamentHistoryDto history in tournamentHistory)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(history, writer);
          Write(history, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Only field 1 is understood; any other field number goes to SkipField.
    /// </summary>
    private static global::TorneVik.Common.TournamentHistoryResponse Read(global::TorneVik.Common.TournamentHistoryResponse value, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          value = new global::TorneVik.Common.TournamentHistoryResponse();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }

        if (field == 1)
        {
          global::System.Collections.Generic.List<global::TorneVik.Common.TournamentHistoryDto> existing = value.TournamentHistory;
          // As with EntryCost, entries read here are appended to an existing TournamentHistory
          // list.
          global::System.Collections.Generic.List<global::TorneVik.Common.TournamentHistoryDto> list = existing ?? new global::System.Collections.Generic.List<global::TorneVik.Common.TournamentHistoryDto>();
          int fieldNumber = reader.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each element starts from default, so every entry becomes a fresh object instead of
            // merging into a list element.
            global::TorneVik.Common.TournamentHistoryDto history = Read(default(global::TorneVik.Common.TournamentHistoryDto), reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(history);
          } while (reader.TryReadFieldHeader(fieldNumber));
          if (!ReferenceEquals(existing, list))
          {
            value.TournamentHistory = list;
          }
        }
        else
        {
          reader.SkipField();
        }
      }

      if (value == null)
      {
        value = new global::TorneVik.Common.TournamentHistoryResponse();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes Error as field 1, IsSuccess as field 2, Trace as field 3 and the payload as field
    /// 101, with only IsSuccess written unconditionally.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse> value, global::ProtoBuf.ProtoWriter writer)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse>))
      {
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse>), value.GetType());
      }

      global::TorneVik.Common.Error error = value.Error;
      if (error != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
        Write(error, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }

      // IsSuccess is always written, so a false value is present in the stream rather than
      // inferred from absence.
      bool isSuccess = value.IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);

      string trace = value.Trace;
      if (trace != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }

      global::TorneVik.Common.TournamentHistoryResponse data = value.Data;
      if (data != null)
      {
        // The payload uses field number 101, apart from the 1 to 3 range used by the fields every
        // response carries.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
        Write(data, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Reads the wrapper with the same loop as the other Read overloads; Error and Data merge into
    /// any objects already present.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse> value, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (value == null)
        {
          value = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse>();
          global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }

        switch (field)
        {
          case 1:
          {
            global::TorneVik.Common.Error existing = value.Error;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::TorneVik.Common.Error error = Read(existing, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (error != null)
            {
              value.Error = error;
            }
            break;
          }
          case 2:
            // A repeated field 2 simply overwrites IsSuccess, so the last occurrence wins.
            value.IsSuccess = reader.ReadBoolean();
            break;
          case 3:
          {
            string trace = reader.ReadString();
            if (trace != null)
            {
              value.Trace = trace;
            }
            break;
          }
          case 101:
          {
            // An existing Data object is passed in and filled further, so its history list grows
            // rather than being replaced.
            global::TorneVik.Common.TournamentHistoryResponse existing = value.Data;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::TorneVik.Common.TournamentHistoryResponse data = Read(existing, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if (data != null)
            {
              value.Data = data;
            }
            break;
          }
          default:
            reader.SkipField();
            break;
        }
      }

      if (value == null)
      {
        value = new global::TorneVik.Common.Response<global::TorneVik.Common.TournamentHistoryResponse>();
        global::ProtoBuf.ProtoReader.NoteObject(value, reader);
      }
      return value;
    }

    /// <summary>
    /// Writes the user ids as field 1 and the tournament id as field 2, each only when non-null.
    /// </summary>
    private static void Write(global::TorneVik.Common.TournamentInviteRequest value, global::ProtoBuf.ProtoWriter writer)
    {
      if (value.GetType() != typeof(global::TorneVik.Common.TournamentInviteRequest))
      {
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.TournamentInviteRequest), value.GetType());
      }

      global::System.Collections.Generic.List<int> userIds = value.UserIds;
      if (userIds != null)
      {
        foreach (int userId in userIds)
        {
          // Each id gets its own header and varint, with no packing; for example ids 4 and 9
          // produce two field-1 entries, one for each value.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(userId, writer);
        }
      }

      string tournamentId = value.TournamentId;
      if (tournamentId != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tournamentId, writer);
      }
    }
  }
}

#pragma warning restore CS1591, CS0612, CS3021

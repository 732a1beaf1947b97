/*
 * Converts progression data between objects and the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter. It does this with static Read and Write overloads that are chosen
 * by parameter type. Write overloads emit each non-null member under a fixed field number. Read
 * overloads walk field headers until the enclosing message or sub-item ends, creating the target
 * object only when needed. Nested messages and map entries are framed by StartSubItem/EndSubItem
 * tokens, with the inner type's own overload called between them, so each overload depends on the
 * others for its members. The three Response wrappers share one layout: Error in field 1,
 * IsSuccess in 2, Trace in 3 and the payload in 101.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Pantheon;
using TorneVik;
using TorneVik.Common;
using TorneVik.Client;
using TorneVik.Client.Purchasing;



namespace Pantheon.Client
{
  public sealed partial class Serializers : TypeModel
  {

    /// <summary>
    /// Fills instance, or a new ProgressionLevelDto when instance is null, from the current
    /// message. Field 1 is read as Level (int32), field 2 as Required (int64), and each field-3
    /// occurrence adds one Rewards element; any other field number is skipped.
    /// </summary>
    private static TorneVik.Common.Progression.ProgressionLevelDto Read(TorneVik.Common.Progression.ProgressionLevelDto instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
      // the loop. A field number may occur more than once, and for scalar fields the last value
      // read wins.
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          // The object is created when the first field arrives and is registered with NoteObject
          // for the reader's reference tracking. The guard is repeated in every case because any
          // field may come first.
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionLevelDto(), reader); }
          // Unknown field numbers are skipped rather than rejected, so a message carrying extra
          // fields still reads.
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionLevelDto(), reader); }
          instance.Level = reader.ReadInt32();
          break;
        case 2:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionLevelDto(), reader); }
          instance.Required = reader.ReadInt64();
          break;
        case 3:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionLevelDto(), reader); }
          // An existing Rewards list is kept and appended to, and a new list is made only when the
          // property is null. newRewards remembers the original list so the setter runs only in
          // that case.
          System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> rewards = instance.Rewards;
          System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> newRewards = rewards;
          if (rewards == null) {
            rewards = new System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto>();
          }
          // Repeated elements arrive as consecutive headers with the same number. The do-while
          // first reads the element under the header already consumed, then TryReadFieldHeader
          // consumes further headers only while they match. For example, three field-3 headers in
          // a row give three Add calls in one pass.
          int fieldNumber = reader.FieldNumber;
          do {
            System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto> list;
            TorneVik.Common.LineItemAdjustmentDto item;
            list = rewards;
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each element is read into a fresh LineItemAdjustmentDto by passing a typed null,
            // inside its own sub-item. EndSubItem must run before the next header is read, so that
            // the reader is back in the outer message.
            item = Read((TorneVik.Common.LineItemAdjustmentDto)null, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(item);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // Null here means the list already belonged to the instance and was filled in place. If
          // field 3 reappears after other fields, this case runs again and appends to that same
          // list.
          newRewards = (object.ReferenceEquals(newRewards, rewards) ? null : rewards);
          if (newRewards != null) {
            instance.Rewards = newRewards;
          }
          break;
        }
      }
      // An empty message never enters the loop, so this guarantees a non-null result: zero bytes
      // yield a ProgressionLevelDto with constructor defaults.
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionLevelDto(), reader); }
      return instance;
    }

    /// <summary>
    /// Serializes a ProgressionManifestDto: each Levels entry becomes a field-1 sub-item, and
    /// Version is written as field 2 when it is non-null.
    /// </summary>
    private static void Write(TorneVik.Common.Progression.ProgressionManifestDto instance, global::ProtoBuf.ProtoWriter writer)
    {
      // Only the exact type is accepted; a subclass throws here instead of being written with just
      // the base members.
      if(instance.GetType() != typeof(TorneVik.Common.Progression.ProgressionManifestDto)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ProgressionManifestDto), instance.GetType()); }
      System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto> levels = instance.Levels;
      if (null != levels) {
        // Entries are written in Dictionary enumeration order, one field-1 header per entry. An
        // empty dictionary and a null one therefore produce the same bytes.
        System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto>.Enumerator enumerator = levels.GetEnumerator();
        while (enumerator.MoveNext()) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token;
          // StartSubItem gets null because the entry is a KeyValuePair struct with no object to
          // track. The KeyValuePair<int, ProgressionLevelDto> overload of Write emits the pair
          // between the tokens.
          token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(enumerator.Current, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      // A null Version is omitted entirely, and a reader then keeps whatever Version its instance
      // already holds.
      string version = instance.Version;
      if (null != version) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(version, writer);
      }
    }

    /// <summary>
    /// Reads a ProgressionManifestDto, merging into instance when one is passed. Field-1 entries
    /// are added to the existing Levels dictionary, and field 2 replaces Version.
    /// </summary>
    private static TorneVik.Common.Progression.ProgressionManifestDto Read(TorneVik.Common.Progression.ProgressionManifestDto instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestDto(), reader); }
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestDto(), reader); }
          // The same keep-or-create rule as for Rewards applies: an existing Levels dictionary is
          // filled in place, and a new one is made only when the property is null.
          System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto> levels = instance.Levels;
          System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto> newLevels = levels;
          if (levels == null) {
            levels = new System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto>();
          }
          int fieldNumber = reader.FieldNumber;
          // Entries are added through ICollection.Add, which for a Dictionary throws on a
          // duplicate key. Two field-1 entries with the same level key, or an entry whose key is
          // already in a merged-into instance, make the read fail instead of the later value
          // winning.
          do {
            System.Collections.Generic.Dictionary<int, TorneVik.Common.Progression.ProgressionLevelDto> dictionary;
            System.Collections.Generic.KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto> entry;
            entry = default(System.Collections.Generic.KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>);
            dictionary = levels;
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each pair starts as the default and is decoded by the KeyValuePair overload of Read
            // inside its own sub-item, so the key and value come only from that entry's bytes.
            entry = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<int, TorneVik.Common.Progression.ProgressionLevelDto>>)dictionary).Add(entry);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // Levels is assigned only when the dictionary was created above; otherwise the entries
          // are already in the instance's dictionary.
          newLevels = (object.ReferenceEquals(newLevels, levels) ? null : levels);
          if (newLevels != null) {
            instance.Levels = newLevels;
          }
          break;
        case 2:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestDto(), reader); }
          // A null string leaves the current Version untouched; otherwise the last field-2 value
          // read replaces it.
          string version = reader.ReadString();
          if (version != null) {
            instance.Version = version;
          }
          break;
        }
      }
      // Guarantees a non-null manifest for an empty message, as in the level reader.
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestDto(), reader); }
      return instance;
    }

    /// <summary>
    /// Serializes the response wrapper. Error (field 1) and Trace (field 3) are written only when
    /// non-null, IsSuccess (field 2) on every call, and the ProgressionManifestDto payload under
    /// field 101 when present.
    /// </summary>
    private static void Write(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto> instance, global::ProtoBuf.ProtoWriter writer)
    {
      if(instance.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>), instance.GetType()); }
      TorneVik.Common.Error error;
      error = instance.Error;
      if (null != error) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken errorToken;
      // Unlike the map entries, the nested Error object itself is handed to StartSubItem, so the
      // writer can track it while its sub-item is open.
      errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
      Write(error, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
      }
      bool isSuccess = instance.IsSuccess;
      // IsSuccess is written even when false, so a false value is explicit on the wire and a
      // reader always assigns it when the field is present.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
      string trace = instance.Trace;
      if (null != trace) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }
      TorneVik.Common.Progression.ProgressionManifestDto data;
      data = instance.Data;
      if (null != data) {
      // The payload uses field 101, which keeps 1 to 3 for the shared wrapper members. The nested
      // Write then applies its own exact-type check to the manifest.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken dataToken;
      dataToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
      Write(data, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(dataToken, writer);
      }
    }

    /// <summary>
    /// Reads the wrapper into instance or a new Response, merging nested Error and Data into
    /// objects already on it rather than replacing them.
    /// </summary>
    private static TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto> Read(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto> instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
          TorneVik.Common.Error oldError;
          oldError = instance.Error;
          TorneVik.Common.Error readError;
          ProtoBuf.SubItemToken errorToken;
          errorToken = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The current Error is passed in so that its Read overload updates it in place. When
          // instance had no Error, a new one comes back and is assigned below.
          readError = Read(oldError, reader);
          ProtoBuf.ProtoReader.EndSubItem(errorToken, reader);
          TorneVik.Common.Error error = readError;
          if (error != null) {
            instance.Error = error;
          }
          break;
        case 2:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
          // The bool arrives as a varint and is assigned unconditionally, since it cannot be null.
          bool isSuccess = reader.ReadBoolean();
          instance.IsSuccess = isSuccess;
          break;
        case 3:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
          string trace = reader.ReadString();
          if (trace != null) {
            instance.Trace = trace;
          }
          break;
        case 101:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
          TorneVik.Common.Progression.ProgressionManifestDto oldData;
          oldData = instance.Data;
          TorneVik.Common.Progression.ProgressionManifestDto readData;
          ProtoBuf.SubItemToken dataToken;
          dataToken = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Data is read through the ProgressionManifestDto overload above. A second field-101
          // payload is therefore merged into the first: its Levels gain the new entries, a
          // repeated level key throws, and Version is replaced.
          readData = Read(oldData, reader);
          ProtoBuf.ProtoReader.EndSubItem(dataToken, reader);
          TorneVik.Common.Progression.ProgressionManifestDto data = readData;
          if (data != null) {
            instance.Data = data;
          }
          break;
        }
      }
      // Guarantees a non-null response even for an empty message.
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestDto>(), reader); }
      return instance;
    }

    /// <summary>
    /// Writes a ProgressionManifestResponse with the same shape as a manifest but keyed by string.
    /// Each Progression entry is a field-1 sub-item whose value is a whole ProgressionManifestDto,
    /// and Version is field 2 when non-null.
    /// </summary>
    private static void Write(TorneVik.Common.Progression.ProgressionManifestResponse instance, global::ProtoBuf.ProtoWriter writer)
    {
      if(instance.GetType() != typeof(TorneVik.Common.Progression.ProgressionManifestResponse)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ProgressionManifestResponse), instance.GetType()); }
      System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto> progression = instance.Progression;
      if (null != progression) {
        System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto>.Enumerator enumerator = progression.GetEnumerator();
        while (enumerator.MoveNext()) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token;
          // Null is passed because the entry is a struct pair. The KeyValuePair<string,
          // ProgressionManifestDto> overload of Write emits the key and the nested manifest.
          token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(enumerator.Current, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      string version = instance.Version;
      if (null != version) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(version, writer);
      }
    }

    /// <summary>
    /// Reads a ProgressionManifestResponse: string-keyed manifest entries from field 1 and Version
    /// from field 2, into instance or a new object when instance is null.
    /// </summary>
    private static TorneVik.Common.Progression.ProgressionManifestResponse Read(TorneVik.Common.Progression.ProgressionManifestResponse instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestResponse(), reader); }
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestResponse(), reader); }
          System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto> progression = instance.Progression;
          System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto> newProgression = progression;
          if (progression == null) {
            progression = new System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto>();
          }
          // Consecutive field-1 entries are consumed in one pass. A dictionary created here uses
          // the default string equality, so keys differing only in case are distinct, while an
          // existing dictionary keeps its own comparer. A duplicate key throws on Add.
          int fieldNumber = reader.FieldNumber;
          do {
            System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionManifestDto> dictionary;
            System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto> entry;
            entry = default(System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>);
            dictionary = progression;
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoReader.StartSubItem(reader);
            entry = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionManifestDto>>)dictionary).Add(entry);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // Progression is assigned only when the dictionary was created in this case.
          newProgression = (object.ReferenceEquals(newProgression, progression) ? null : progression);
          if (newProgression != null) {
            instance.Progression = newProgression;
          }
          break;
        case 2:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestResponse(), reader); }
          // A null string keeps the current Version; otherwise the latest field-2 value wins.
          string version = reader.ReadString();
          if (version != null) {
            instance.Version = version;
          }
          break;
        }
      }
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionManifestResponse(), reader); }
      return instance;
    }

    /// <summary>
    /// Writes the wrapper around a ProgressionManifestResponse with the same field layout as the
    /// manifest wrapper above. The payload's own map entries are written as sub-items inside the
    /// field-101 sub-item.
    /// </summary>
    private static void Write(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse> instance, global::ProtoBuf.ProtoWriter writer)
    {
      if(instance.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>), instance.GetType()); }
      TorneVik.Common.Error error;
      error = instance.Error;
      if (null != error) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken errorToken;
      errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
      Write(error, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
      }
      // Always written, even when false, like the other wrappers.
      bool isSuccess = instance.IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
      string trace = instance.Trace;
      if (null != trace) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }
      TorneVik.Common.Progression.ProgressionManifestResponse data;
      data = instance.Data;
      if (null != data) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken dataToken;
      dataToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
      Write(data, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(dataToken, writer);
      }
    }

    /// <summary>
    /// Reads the wrapper around a ProgressionManifestResponse, merging Error and Data into any
    /// objects already on instance.
    /// </summary>
    private static TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse> Read(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse> instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
          TorneVik.Common.Error oldError;
          oldError = instance.Error;
          TorneVik.Common.Error readError;
          ProtoBuf.SubItemToken errorToken;
          errorToken = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The existing Error is updated in place when present; a new one is assigned only when
          // the read returns a non-null object.
          readError = Read(oldError, reader);
          ProtoBuf.ProtoReader.EndSubItem(errorToken, reader);
          TorneVik.Common.Error error = readError;
          if (error != null) {
            instance.Error = error;
          }
          break;
        case 2:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
          bool isSuccess = reader.ReadBoolean();
          instance.IsSuccess = isSuccess;
          break;
        case 3:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
          string trace = reader.ReadString();
          if (trace != null) {
            instance.Trace = trace;
          }
          break;
        case 101:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
          TorneVik.Common.Progression.ProgressionManifestResponse oldData;
          oldData = instance.Data;
          TorneVik.Common.Progression.ProgressionManifestResponse readData;
          ProtoBuf.SubItemToken dataToken;
          dataToken = ProtoBuf.ProtoReader.StartSubItem(reader);
          // A repeated field 101 merges into the Data read earlier: its Progression dictionary
          // gains the entries, and a key already present throws.
          readData = Read(oldData, reader);
          ProtoBuf.ProtoReader.EndSubItem(dataToken, reader);
          TorneVik.Common.Progression.ProgressionManifestResponse data = readData;
          if (data != null) {
            instance.Data = data;
          }
          break;
        }
      }
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionManifestResponse>(), reader); }
      return instance;
    }

    /// <summary>
    /// Writes a ProgressionResponse, which has only one member. Each string-keyed ProgressionDto
    /// entry becomes a field-1 sub-item, and no other field is emitted.
    /// </summary>
    private static void Write(TorneVik.Common.Progression.ProgressionResponse instance, global::ProtoBuf.ProtoWriter writer)
    {
      if(instance.GetType() != typeof(TorneVik.Common.Progression.ProgressionResponse)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ProgressionResponse), instance.GetType()); }
      System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto> progression = instance.Progression;
      if (null != progression) {
        System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto>.Enumerator enumerator = progression.GetEnumerator();
        while (enumerator.MoveNext()) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token;
          token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
          Write(enumerator.Current, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Reads a ProgressionResponse's field-1 entries into instance or a new object; any other field
    /// number is skipped.
    /// </summary>
    private static TorneVik.Common.Progression.ProgressionResponse Read(TorneVik.Common.Progression.ProgressionResponse instance, global::ProtoBuf.ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch(field) {
        default:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionResponse(), reader); }
          reader.SkipField();
          break;
        case 1:
          if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionResponse(), reader); }
          System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto> progression = instance.Progression;
          System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto> newProgression = progression;
          if (progression == null) {
            progression = new System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto>();
          }
          // Consecutive field-1 entries are consumed in one pass, and each is added through
          // ICollection.Add, so a duplicate string key throws.
          int fieldNumber = reader.FieldNumber;
          do {
            System.Collections.Generic.Dictionary<string, TorneVik.Common.Progression.ProgressionDto> dictionary;
            System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto> entry;
            entry = default(System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>);
            dictionary = progression;
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoReader.StartSubItem(reader);
            entry = Read(entry, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, TorneVik.Common.Progression.ProgressionDto>>)dictionary).Add(entry);
          } while (reader.TryReadFieldHeader(fieldNumber));
          // Progression is assigned only when the dictionary was created here; an existing one was
          // filled in place.
          newProgression = (object.ReferenceEquals(newProgression, progression) ? null : progression);
          if (newProgression != null) {
            instance.Progression = newProgression;
          }
          break;
        }
      }
      // Guarantees a non-null ProgressionResponse for an empty message.
      if(instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new TorneVik.Common.Progression.ProgressionResponse(), reader); }
      return instance;
    }

    /// <summary>
    /// Writes the wrapper around a ProgressionResponse using the same field numbers 1, 2, 3 and 101
    /// as the other response writers. The three wrappers therefore differ on the wire only in the
    /// payload carried inside field 101.
    /// </summary>
    private static void Write(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionResponse> instance, global::ProtoBuf.ProtoWriter writer)
    {
      if(instance.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionResponse>)) { TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.Progression.ProgressionResponse>), instance.GetType()); }
      TorneVik.Common.Error error;
      error = instance.Error;
      if (null != error) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken errorToken;
      errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
      Write(error, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
      }
      // IsSuccess goes out on every call, including false, as field 2 with varint wire type.
      bool isSuccess = instance.IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isSuccess, writer);
      string trace = instance.Trace;
      if (null != trace) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }
      TorneVik.Common.Progression.ProgressionResponse data;
      data = instance.Data;
      if (null != data) {
      // The ProgressionResponse payload is written only when non-null; its nested Write adds the
      // exact-type check and the field-1 map entries.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken dataToken;
      dataToken = global::ProtoBuf.ProtoWriter.StartSubItem(data, writer);
      Write(data, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(dataToken, writer);
      }
    }
  }
}

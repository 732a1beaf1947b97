/*
 * Converts a set of TorneVik.Common message types and enums to and from the protocol-buffer wire
 * format with protobuf-net's ProtoReader and ProtoWriter, through one static Read and one static
 * Write overload per type on the Serializers type model. Each Read loops over field headers until
 * ReadFieldHeader returns zero, creates its target object on first need and registers it with
 * NoteObject, fills properties by field number and skips unknown fields. Each Write first checks
 * the exact runtime type, then emits its fields in ascending field number. Nested messages are
 * written and read between StartSubItem and EndSubItem around a call to the matching overload, so
 * Response wraps GetContentResponse, which in turn wraps ContentItem. Enums are mapped to fixed
 * integers, and any other value goes to ThrowEnumException.
 */
namespace Pantheon.Client
{
  using System;
  using System.Collections.Generic;

  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    #pragma warning disable 612, 618, 1595
    /// <summary>
    /// Merges fields 1 to 8 into obj, or into a new ContentItem when obj is null. Reading stops
    /// when ReadFieldHeader returns zero at the end of the current message or sub-item. A string or
    /// number field that occurs twice is overwritten, so the last occurrence wins. When the message
    /// has no fields, the method still returns a non-null item.
    /// </summary>
    private static global::TorneVik.Common.ContentItem Read(global::TorneVik.Common.ContentItem obj, global::ProtoBuf.ProtoReader reader)
    {
      int num6;
      while ((num6 = reader.ReadFieldHeader()) > 0)
      {
        if (num6 == 1)
        {
          // The object is created inside each branch rather than up front, so an instance passed
          // in by the caller is filled in place. NoteObject registers a newly created object with
          // the reader before any of its fields are read.
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          // Only a non-null string replaces the current Item; the same rule holds for every string
          // field below.
          string str = reader.ReadString();
          if (str != null)
            obj.Item = str;
        }
        else if (num6 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.Url = str;
        }
        else if (num6 == 3)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          // Field 3 is a string-to-string map encoded as repeated sub-messages, one per entry.
          // dictionary2 keeps the reference the object already holds, so that after reading the
          // code can tell whether a new dictionary had to be created.
          Dictionary<string, string> dictionary1;
          Dictionary<string, string> dictionary2 = dictionary1 = obj.Metadata;
          if (dictionary1 == null)
            dictionary1 = new Dictionary<string, string>();
          // The current field number is kept so that the do-while loop can take consecutive
          // entries of the same field without going back to the outer loop.
          int fieldNumber = reader.FieldNumber;
          do
          {
            // Entries are added through ICollection<KeyValuePair>.Add. Like Dictionary.Add, this
            // throws ArgumentException when a key repeats, so a later entry with the same key does
            // not overwrite an earlier one.
            Dictionary<string, string> dictionary3 = dictionary1;
            KeyValuePair<string, string> keyValuePair1 = new KeyValuePair<string, string>();
            KeyValuePair<string, string> keyValuePair2 = keyValuePair1;
            // Each entry is length-prefixed. StartSubItem limits the reader to that entry and
            // EndSubItem restores the outer position, so the two calls must always stay paired.
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // The KeyValuePair overload decodes the pair, starting from a default pair.
            KeyValuePair<string, string> keyValuePair3 = Serializers.Read(keyValuePair2, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            ((ICollection<KeyValuePair<string, string>>) dictionary3).Add(keyValuePair3);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          // If the entries went into the dictionary the object already held, no reassignment is
          // needed and dictionary2 becomes null; only a newly created dictionary is stored.
          // Example: with Metadata null and two entries read, a new dictionary with 2 entries is
          // assigned. With Metadata already holding 1 entry and two more read, the same instance
          // now holds 3 and the property is not set.
          dictionary2 = (object) dictionary2 == (object) dictionary1 ? null : dictionary1;
          if (dictionary2 != null)
            obj.Metadata = dictionary2;
        }
        else if (num6 == 4)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.ThumbnailSmallUrl = str;
        }
        else if (num6 == 5)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.ThumbnailMediumUrl = str;
        }
        else if (num6 == 6)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.ThumbnailLargeUrl = str;
        }
        else if (num6 == 7)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          // TimeStamp is read as a 32-bit varint and is always assigned, including zero.
          int num7 = reader.ReadInt32();
          obj.TimeStamp = num7;
        }
        else if (num6 == 8)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          // ContentSizeBytes is read as a 64-bit integer, so sizes beyond the int32 range survive
          // the round trip.
          long num7 = reader.ReadInt64();
          obj.ContentSizeBytes = num7;
        }
        else
        {
          // An unknown field number still forces the object to be created. SkipField then discards
          // that field's payload so the next header is read at the right position.
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
          reader.SkipField();
        }
      }
      // Reached only when the message had no fields at all; this guarantees a non-null return.
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ContentItem(), reader);
      return obj;
    }

    /// <summary>
    /// Writes the enum as field 1 with varint wire type, mapping SDContent, HDContent and
    /// SDPlusContent to 0, 1 and 2. The header is written before the value is checked, so an
    /// unmapped value reaches ThrowEnumException after the header is already in the output.
    /// </summary>
    private static void Write(global::TorneVik.Common.FidelityType obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      switch (obj)
      {
        case global::TorneVik.Common.FidelityType.SDContent:
          global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case global::TorneVik.Common.FidelityType.HDContent:
          global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case global::TorneVik.Common.FidelityType.SDPlusContent:
          global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj);
          break;
      }
    }

    /// <summary>
    /// Reverses the writer's mapping: reads one int32 and returns the matching member. Any other
    /// number, such as 3, goes to ThrowEnumException. For every mapped number the incoming value is
    /// replaced.
    /// </summary>
    private static global::TorneVik.Common.FidelityType Read(global::TorneVik.Common.FidelityType value, global::ProtoBuf.ProtoReader source)
    {
      int num = source.ReadInt32();
      switch (num)
      {
        case 0:
          value = global::TorneVik.Common.FidelityType.SDContent;
          break;
        case 1:
          value = global::TorneVik.Common.FidelityType.HDContent;
          break;
        case 2:
          value = global::TorneVik.Common.FidelityType.SDPlusContent;
          break;
        default:
          source.ThrowEnumException(typeof (global::TorneVik.Common.FidelityType), num);
          break;
      }
      return value;
    }

    /// <summary>
    /// Writes field 1 as a varint, mapping the eight FormFactor members to 0 through 7 in
    /// declaration order here. For example, PhoneLandscapeHDpi becomes 4. Any other value goes to
    /// ThrowEnumException after the header has been written.
    /// </summary>
    private static void Write(global::TorneVik.Common.FormFactor obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      switch (obj)
      {
        case global::TorneVik.Common.FormFactor.Other:
          global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhonePortrait:
          global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhoneLandscape:
          global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhonePortraitHDpi:
          global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhoneLandscapeHDpi:
          global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhonePortraitHiDpi:
          global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
          break;
        case global::TorneVik.Common.FormFactor.PhoneLandscapeHiDpi:
          global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
          break;
        case global::TorneVik.Common.FormFactor.TabletHiDpi:
          global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj);
          break;
      }
    }

    /// <summary>
    /// Reads one int32 and maps 0 through 7 back to the same eight members the writer uses. For
    /// example, 5 gives PhonePortraitHiDpi. Negative or larger numbers go to ThrowEnumException.
    /// </summary>
    private static global::TorneVik.Common.FormFactor Read(global::TorneVik.Common.FormFactor value, global::ProtoBuf.ProtoReader source)
    {
      int num = source.ReadInt32();
      switch (num)
      {
        case 0:
          value = global::TorneVik.Common.FormFactor.Other;
          break;
        case 1:
          value = global::TorneVik.Common.FormFactor.PhonePortrait;
          break;
        case 2:
          value = global::TorneVik.Common.FormFactor.PhoneLandscape;
          break;
        case 3:
          value = global::TorneVik.Common.FormFactor.PhonePortraitHDpi;
          break;
        case 4:
          value = global::TorneVik.Common.FormFactor.PhoneLandscapeHDpi;
          break;
        case 5:
          value = global::TorneVik.Common.FormFactor.PhonePortraitHiDpi;
          break;
        case 6:
          value = global::TorneVik.Common.FormFactor.PhoneLandscapeHiDpi;
          break;
        case 7:
          value = global::TorneVik.Common.FormFactor.TabletHiDpi;
          break;
        default:
          source.ThrowEnumException(typeof (global::TorneVik.Common.FormFactor), num);
          break;
      }
      return value;
    }

    private static void Write(global::TorneVik.Common.GetContentResponse obj, global::ProtoBuf.ProtoWriter writer)
    {
      // Only an exact GetContentResponse is written; a derived instance goes to
      // ThrowUnexpectedSubtype. Because GetType is called on obj, obj must not be null.
      if (obj.GetType() != typeof (global::TorneVik.Common.GetContentResponse))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.GetContentResponse), obj.GetType());
      // Each content item is written as its own field-1 record, so a list of three items produces
      // three field-1 headers. A null or empty list emits no field 1 at all.
      List<global::TorneVik.Common.ContentItem> content = obj.Content;
      if (content != null)
      {
        foreach (global::TorneVik.Common.ContentItem current in content)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          // StartSubItem opens a length-prefixed block for the item. The ContentItem Write
          // overload fills it, and EndSubItem closes it and records the length.
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) current, writer);
          Serializers.Write(current, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
      }
      // Version and GameVersion are written only when non-null. An empty string is still written,
      // as a zero-length field.
      string version = obj.Version;
      if (version != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(version, writer);
      }
      string gameVersion = obj.GameVersion;
      if (gameVersion == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(gameVersion, writer);
    }

    /// <summary>
    /// Merges into obj or into a new instance. Field 1 entries are appended to the existing Content
    /// list rather than replacing it. Version and GameVersion take the last non-null string read.
    /// </summary>
    private static global::TorneVik.Common.GetContentResponse Read(global::TorneVik.Common.GetContentResponse obj, global::ProtoBuf.ProtoReader reader)
    {
      int num3;
      while ((num3 = reader.ReadFieldHeader()) > 0)
      {
        if (num3 == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GetContentResponse(), reader);
          List<global::TorneVik.Common.ContentItem> contentList;
          // list1 keeps the list reference the object already holds, so the code can later tell
          // whether a new list was created.
          List<global::TorneVik.Common.ContentItem> list1 = contentList = obj.Content;
          if (contentList == null)
            contentList = new List<global::TorneVik.Common.ContentItem>();
          // The field number is kept so that the do-while loop takes a run of consecutive field-1
          // items in one pass.
          int fieldNumber = reader.FieldNumber;
          do
          {
            List<global::TorneVik.Common.ContentItem> list2 = contentList;
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each item is read into a fresh ContentItem because null is passed, so one element
            // never merges into another.
            global::TorneVik.Common.ContentItem contentItem = Serializers.Read((global::TorneVik.Common.ContentItem) null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            list2.Add(contentItem);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          // Example: with Content null and three items read, a new list is assigned. With Content
          // already holding two items and one more read, the same list now holds three and the
          // property is left untouched.
          list1 = (object) list1 == (object) contentList ? null : contentList;
          if (list1 != null)
            obj.Content = list1;
        }
        else if (num3 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GetContentResponse(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.Version = str;
        }
        else if (num3 == 3)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GetContentResponse(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.GameVersion = str;
        }
        else
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GetContentResponse(), reader);
          // Unknown fields are skipped, so a newer sender's extra fields do not break reading.
          reader.SkipField();
        }
      }
      // Guarantees a non-null result even for an empty message.
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GetContentResponse(), reader);
      return obj;
    }

    /// <summary>
    /// Writes Error as a field-1 sub-message, IsSuccess as field 2, Trace as field 3 and the Data
    /// payload as field 101. A null Error, Trace or Data is omitted.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse> obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>), obj.GetType());
      global::TorneVik.Common.Error error = obj.Error;
      if (error != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) error, writer);
        Serializers.Write(error, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
      // IsSuccess has no null case and is written unconditionally, so output from this writer
      // always contains field 2, even when the value is false.
      bool flag = obj.IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
      string trace = obj.Trace;
      if (trace != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(trace, writer);
      }
      global::TorneVik.Common.GetContentResponse data = obj.Data;
      if (data == null)
        return;
      // Data uses field 101, which leaves 1 to 3 for the envelope fields; the reader below uses
      // the same number.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken subItemToken1 = global::ProtoBuf.ProtoWriter.StartSubItem((object) data, writer);
      Serializers.Write(data, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken1, writer);
    }

    /// <summary>
    /// Merges into obj or into a new Response. Error and Data are read into the instances the
    /// object already holds, so their fields are merged rather than the nested object being
    /// replaced.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse> obj, global::ProtoBuf.ProtoReader reader)
    {
      int num3;
      while ((num3 = reader.ReadFieldHeader()) > 0)
      {
        if (num3 == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
          // Passing the current Error lets the Error overload update it in place. The result is
          // assigned only when it is non-null.
          global::TorneVik.Common.Error error1 = obj.Error;
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::TorneVik.Common.Error error2 = Serializers.Read(error1, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          global::TorneVik.Common.Error error3 = error2;
          if (error3 != null)
            obj.Error = error3;
        }
        else if (num3 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
          // The boolean comes from a varint and is always assigned, so a later field 2 overrides
          // an earlier one.
          bool flag = reader.ReadBoolean();
          obj.IsSuccess = flag;
        }
        else if (num3 == 3)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.Trace = str;
        }
        else if (num3 == 101)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
          // As with Error, the existing Data instance is passed in for merging. The result is
          // assigned only when it is non-null.
          global::TorneVik.Common.GetContentResponse data1 = obj.Data;
          global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::TorneVik.Common.GetContentResponse data2 = Serializers.Read(data1, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
          global::TorneVik.Common.GetContentResponse getContentResponse = data2;
          if (getContentResponse != null)
            obj.Data = getContentResponse;
        }
        else
        {
          // Field numbers outside 1, 2, 3 and 101 are skipped.
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
          reader.SkipField();
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.Response<global::TorneVik.Common.GetContentResponse>(), reader);
      return obj;
    }

    /// <summary>
    /// Number (field 1) and Boolean (field 3) are always written, even when they are 0 or false.
    /// String (field 2) is written only when non-null.
    /// </summary>
    private static void Write(global::TorneVik.Common.ServerTestEvent obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.ServerTestEvent))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.ServerTestEvent), obj.GetType());
      int num = obj.Number;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      string str = obj.String;
      if (str != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(str, writer);
      }
      bool flag = obj.Boolean;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
    }

    /// <summary>
    /// Fields 1 to 3 fill Number, String and Boolean. If the message contains none of them, the
    /// returned object keeps whatever values its constructor sets.
    /// </summary>
    private static global::TorneVik.Common.ServerTestEvent Read(global::TorneVik.Common.ServerTestEvent obj, global::ProtoBuf.ProtoReader reader)
    {
      int num2;
      while ((num2 = reader.ReadFieldHeader()) > 0)
      {
        if (num2 == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ServerTestEvent(), reader);
          int num3 = reader.ReadInt32();
          obj.Number = num3;
        }
        else if (num2 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ServerTestEvent(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.String = str;
        }
        else if (num2 == 3)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ServerTestEvent(), reader);
          bool flag = reader.ReadBoolean();
          obj.Boolean = flag;
        }
        else
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ServerTestEvent(), reader);
          reader.SkipField();
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ServerTestEvent(), reader);
      return obj;
    }

    /// <summary>
    /// Writes field 1 as a varint, mapping Development, QA, Staging and Production to 0, 1, 2 and
    /// 3. Any other value goes to ThrowEnumException.
    /// </summary>
    private static void Write(global::TorneVik.Common.BuildType obj, global::ProtoBuf.ProtoWriter writer)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      switch (obj)
      {
        case global::TorneVik.Common.BuildType.Development:
          global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
          break;
        case global::TorneVik.Common.BuildType.QA:
          global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
          break;
        case global::TorneVik.Common.BuildType.Staging:
          global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
          break;
        case global::TorneVik.Common.BuildType.Production:
          global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object) obj);
          break;
      }
    }

    /// <summary>
    /// Reverses the writer's mapping; for example, 3 gives Production. Numbers outside 0 to 3 go to
    /// ThrowEnumException.
    /// </summary>
    private static global::TorneVik.Common.BuildType Read(global::TorneVik.Common.BuildType value, global::ProtoBuf.ProtoReader source)
    {
      int num = source.ReadInt32();
      switch (num)
      {
        case 0:
          value = global::TorneVik.Common.BuildType.Development;
          break;
        case 1:
          value = global::TorneVik.Common.BuildType.QA;
          break;
        case 2:
          value = global::TorneVik.Common.BuildType.Staging;
          break;
        case 3:
          value = global::TorneVik.Common.BuildType.Production;
          break;
        default:
          source.ThrowEnumException(typeof (global::TorneVik.Common.BuildType), num);
          break;
      }
      return value;
    }

    /// <summary>
    /// IsRequired is always written as field 1. UpdateMessage, UpdateTitle and UpdateUrl go to
    /// fields 2, 3 and 4, each only when non-null.
    /// </summary>
    private static void Write(global::TorneVik.Common.ClientUpdate obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.ClientUpdate))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.ClientUpdate), obj.GetType());
      bool flag = obj.IsRequired;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
      string updateMessage = obj.UpdateMessage;
      if (updateMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(updateMessage, writer);
      }
      string updateTitle = obj.UpdateTitle;
      if (updateTitle != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(updateTitle, writer);
      }
      string updateUrl = obj.UpdateUrl;
      if (updateUrl == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(updateUrl, writer);
    }

    /// <summary>
    /// Fields 1 to 4 map back to IsRequired, UpdateMessage, UpdateTitle and UpdateUrl. A string
    /// field is set only from a non-null value.
    /// </summary>
    private static global::TorneVik.Common.ClientUpdate Read(global::TorneVik.Common.ClientUpdate obj, global::ProtoBuf.ProtoReader reader)
    {
      int num2;
      while ((num2 = reader.ReadFieldHeader()) > 0)
      {
        if (num2 == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
          bool flag = reader.ReadBoolean();
          obj.IsRequired = flag;
        }
        else if (num2 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.UpdateMessage = str;
        }
        else if (num2 == 3)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.UpdateTitle = str;
        }
        else if (num2 == 4)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.UpdateUrl = str;
        }
        else
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
          reader.SkipField();
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.ClientUpdate(), reader);
      return obj;
    }

    /// <summary>
    /// Both coordinates are always written as fixed 64-bit doubles, eight bytes each after the
    /// header, so a latitude of 0.0 is still present in the output.
    /// </summary>
    private static void Write(global::TorneVik.Common.GeoLocation obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.GeoLocation))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.GeoLocation), obj.GetType());
      double lat = obj.Lat;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed64, writer);
      global::ProtoBuf.ProtoWriter.WriteDouble(lat, writer);
      double lng = obj.Lng;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, writer);
      global::ProtoBuf.ProtoWriter.WriteDouble(lng, writer);
    }

    /// <summary>
    /// Lat and Lng are read with ReadDouble, matching the Fixed64 wire type the writer uses. A
    /// missing coordinate keeps whatever value the object already holds.
    /// </summary>
    private static global::TorneVik.Common.GeoLocation Read(global::TorneVik.Common.GeoLocation obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        if (num == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GeoLocation(), reader);
          double num2 = reader.ReadDouble();
          obj.Lat = num2;
        }
        else if (num == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GeoLocation(), reader);
          double num2 = reader.ReadDouble();
          obj.Lng = num2;
        }
        else
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GeoLocation(), reader);
          reader.SkipField();
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.GeoLocation(), reader);
      return obj;
    }

    /// <summary>
    /// PushToken goes to field 1 and the access token to field 2, each only when non-null. When
    /// both are null, the message body is empty.
    /// </summary>
    private static void Write(global::TorneVik.Common.OpenRequest obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (obj.GetType() != typeof (global::TorneVik.Common.OpenRequest))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::TorneVik.Common.OpenRequest), obj.GetType());
      string pushToken = obj.PushToken;
      if (pushToken != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(pushToken, writer);
      }
      string accessToken = obj.FacebookAccessToken;
      if (accessToken == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(accessToken, writer);
    }

    /// <summary>
    /// Fields 1 and 2 fill PushToken and the access token, in either order. Anything else is
    /// skipped, and an empty message yields a new, non-null OpenRequest.
    /// </summary>
    private static global::TorneVik.Common.OpenRequest Read(global::TorneVik.Common.OpenRequest obj, global::ProtoBuf.ProtoReader reader)
    {
      int num2;
      while ((num2 = reader.ReadFieldHeader()) > 0)
      {
        if (num2 == 1)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.OpenRequest(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.PushToken = str;
        }
        else if (num2 == 2)
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.OpenRequest(), reader);
          string str = reader.ReadString();
          if (str != null)
            obj.FacebookAccessToken = str;
        }
        else
        {
          if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.OpenRequest(), reader);
          reader.SkipField();
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::TorneVik.Common.OpenRequest(), reader);
      return obj;
    }
    #pragma warning restore 612, 618, 1595
  }
}

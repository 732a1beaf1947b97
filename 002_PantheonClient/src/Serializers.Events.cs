/*
 * Converts four message types to and from the protobuf wire format through protobuf-net's
 * low-level ProtoWriter and ProtoReader: GameElementModel, GetEventsResponse,
 * Response<GetEventsResponse> and MarqueeDto. Each type has a Write overload that emits its fields
 * in ascending field-number order and a Read overload that consumes field headers until the
 * current message ends. Nested messages and list elements go through the overload for their own
 * type, framed by StartSubItem and EndSubItem. Read takes an existing instance or null. It merges
 * incoming fields into that instance, creating one on the first field, or at the end if no field
 * arrives.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using TorneVik;

namespace Pantheon.Client
{
  public sealed partial class Serializers
  {
    /// <summary>
    /// Emits Key as field 1 and Metadata as field 2, both length-delimited. For example, Key "ab"
    /// becomes the tag byte 0x0A ((1 &lt;&lt; 3) | 2), a length byte 0x02, then the two characters.
    /// </summary>
    static void Write(TorneVik.Common.GameElementModel a, ProtoWriter b)
    {
      global::System.Type underlyingType = a.GetType();
      // Only the exact type is accepted. A derived instance throws here instead of being written
      // with just this type's fields. A null argument fails at GetType, so callers must pass an
      // instance.
      if (underlyingType != typeof(TorneVik.Common.GameElementModel))
        TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.GameElementModel), underlyingType);
      string keyNullable = a.Key;
      string s0_0;
      string s0_1;
      // A null string is left out entirely, so the reader leaves that property as it was. After a
      // round trip, a null value and an absent field cannot be told apart.
      if (keyNullable == null)
      {
      }
      else
      {
        s0_0 = keyNullable;
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        ProtoWriter.WriteString(s0_0, b);
      }
      string metadataNullable = a.Metadata;
      if (metadataNullable == null)
      {
      }
      else
      {
        s0_1 = metadataNullable;
        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
        ProtoWriter.WriteString(s0_1, b);
      }
    }

    /// <summary>
    /// Field headers are read until ReadFieldHeader returns 0. That happens at the end of the input
    /// or at the end of the enclosing sub-item. A non-null argument is filled in place, so fields
    /// the stream doesn't carry keep their previous values.
    /// </summary>
    static global::TorneVik.Common.GameElementModel Read(global::TorneVik.Common.GameElementModel a, ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            {
              // The instance is created only when the first field arrives. NoteObject registers it
              // with the reader before any of its fields are set.
              if (a == null)
              {
                TorneVik.Common.GameElementModel s2 = new TorneVik.Common.GameElementModel();
                ProtoReader.NoteObject(s2, b);
                a = s2;
              }
              string s3 = b.ReadString();
              // The guard keeps the current Key if ReadString yields null.
              if (s3 != null)
              {
                a.Key = s3;
              }
              break;
            }
          case 2:
            {
              if (a == null)
              {
                TorneVik.Common.GameElementModel s4 = new TorneVik.Common.GameElementModel();
                ProtoReader.NoteObject(s4, b);
                a = s4;
              }
              string s5 = b.ReadString();
              if (s5 != null)
              {
                a.Metadata = s5;
              }
              break;
            }

          // Unrecognised field numbers are skipped rather than rejected, so a payload with extra
          // fields still reads. The instance is still created so that the result is never null.
          default:
            {
              if (a == null)
              {
                TorneVik.Common.GameElementModel s6 = new TorneVik.Common.GameElementModel();
                ProtoReader.NoteObject(s6, b);
                a = s6;
              }
              b.SkipField();
              break;
            }
        }
      }
      // An empty message, with no headers at all, still produces a default instance rather than
      // null.
      if (a == null)
      {
        TorneVik.Common.GameElementModel s7 = new TorneVik.Common.GameElementModel();
        ProtoReader.NoteObject(s7, b);
        a = s7;
      }
      return a;
    }

    /// <summary>
    /// Writes Sections, Marquees and Events as repeated nested messages (fields 1, 2 and 3), then
    /// Version as field 4 and UpcomingDlcKeys as repeated strings in field 5.
    /// </summary>
    static void Write(TorneVik.Common.GetEventsResponse a, ProtoWriter b)
    {
      global::System.Type underlyingType = a.GetType();
      if (underlyingType != typeof(TorneVik.Common.GetEventsResponse))
        TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.GetEventsResponse), underlyingType);
      List<TorneVik.Common.SectionModel> sectionsNullable = a.Sections;
      List<TorneVik.Common.SectionModel> s0_0;
      SubItemToken s0_3;
      if (sectionsNullable == null)
      {
      }
      else
      {
        s0_0 = sectionsNullable;
        // Each list element gets its own field header, so three sections produce three separate
        // field-1 entries. A null list and an empty list both write nothing, and the reader cannot
        // distinguish them.
        using (var s0_0b = s0_0.GetEnumerator())
        {
          while (s0_0b.MoveNext())
          {
            var s0_1b = s0_0b.Current;
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            // StartSubItem opens a length-prefixed frame for the nested message. The token it
            // returns must be handed to the matching EndSubItem after the element's fields are
            // written, so the nesting must stay balanced.
            s0_3 = ProtoWriter.StartSubItem(s0_1b, b);
            // This recurses into the Write overload chosen by the element's static type.
            Write(s0_1b, b);
            ProtoWriter.EndSubItem(s0_3, b);
          }
        }
      }
      List<TorneVik.Common.MarqueeDto> marqueesNullable = a.Marquees;
      List<TorneVik.Common.MarqueeDto> s0_2;
      SubItemToken s0_8;
      if (marqueesNullable == null)
      {
      }
      else
      {
        s0_2 = marqueesNullable;
        using (var s0_2b = s0_2.GetEnumerator())
        {
          while (s0_2b.MoveNext())
          {
            var s0_3b = s0_2b.Current;
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            s0_8 = ProtoWriter.StartSubItem(s0_3b, b);
            Write(s0_3b, b);
            ProtoWriter.EndSubItem(s0_8, b);
          }
        }
      }
      List<TorneVik.Common.EventDto> eventsNullable = a.Events;
      List<TorneVik.Common.EventDto> s0_4;
      SubItemToken s0_13;
      if (eventsNullable == null)
      {
      }
      else
      {
        s0_4 = eventsNullable;
        using (var s0_4b = s0_4.GetEnumerator())
        {
          while (s0_4b.MoveNext())
          {
            var s0_5b = s0_4b.Current;
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            s0_13 = ProtoWriter.StartSubItem(s0_5b, b);
            Write(s0_5b, b);
            ProtoWriter.EndSubItem(s0_13, b);
          }
        }
      }
      // Version is written between the message lists and the key list only because field order
      // follows field numbers.
      string versionNullable = a.Version;
      string s0_14;
      if (versionNullable == null)
      {
      }
      else
      {
        s0_14 = versionNullable;
        ProtoWriter.WriteFieldHeader(4, WireType.String, b);
        ProtoWriter.WriteString(s0_14, b);
      }
      List<string> upcomingDlcKeysNullable = a.UpcomingDlcKeys;
      List<string> s0_6;
      if (upcomingDlcKeysNullable == null)
      {
      }
      else
      {
        // The strings are not packed. Each one is written as its own field-5 entry with its own
        // header.
        s0_6 = upcomingDlcKeysNullable;
        using (var s0_6b = s0_6.GetEnumerator())
        {
          while (s0_6b.MoveNext())
          {
            var s0_7b = s0_6b.Current;
            ProtoWriter.WriteFieldHeader(5, WireType.String, b);
            ProtoWriter.WriteString(s0_7b, b);
          }
        }
      }
    }

    /// <summary>
    /// Reads the five fields written above. Repeated fields append to any list the target already
    /// holds, and field 4 replaces Version.
    /// </summary>
    static global::TorneVik.Common.GetEventsResponse Read(global::TorneVik.Common.GetEventsResponse a, ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s2 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s2, b);
                a = s2;
              }
              // s4 remembers the list reference that was on the object before reading. The
              // comparison further down uses it to decide whether the property needs to be
              // assigned.
              List<TorneVik.Common.SectionModel> s3, s4;
              s3 = a.Sections;
              s4 = s3;
              if (s3 == null)
              {
                s3 = new global::System.Collections.Generic.List<TorneVik.Common.SectionModel>();
              }
              // The current field number is captured so that TryReadFieldHeader consumes the next
              // header only if it repeats the same number. A run of three field-1 entries is read
              // in one pass. If the runs are interleaved, for example 1, 2, 1, this case runs
              // again and appends to the list it already set.
              int s5 = b.FieldNumber;
              do
              {
                List<TorneVik.Common.SectionModel> s6 = s3;
                TorneVik.Common.SectionModel s7;
                SubItemToken s8 = ProtoReader.StartSubItem(b);
                // Each element is read from default, so a new SectionModel is created for every
                // entry and nothing is merged into earlier elements.
                s7 = Read(default(TorneVik.Common.SectionModel), b);
                ProtoReader.EndSubItem(s8, b);
                s6.Add(s7);
              }
              while (b.TryReadFieldHeader(s5));
              // The property is assigned only when a new list was created here. If the object
              // already had a list, the elements were appended to it in place and no assignment is
              // needed.
              s4 = (object)s4 == (object)s3 ? null : s3;
              if (s4 != null)
              {
                a.Sections = s4;
              }
              break;
            }
          case 2:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s9 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s9, b);
                a = s9;
              }
              List<TorneVik.Common.MarqueeDto> s10, s11;
              s10 = a.Marquees;
              s11 = s10;
              if (s10 == null)
              {
                s10 = new global::System.Collections.Generic.List<TorneVik.Common.MarqueeDto>();
              }
              int s12 = b.FieldNumber;
              do
              {
                List<TorneVik.Common.MarqueeDto> s13 = s10;
                TorneVik.Common.MarqueeDto s14;
                SubItemToken s15 = ProtoReader.StartSubItem(b);
                s14 = Read(default(TorneVik.Common.MarqueeDto), b);
                ProtoReader.EndSubItem(s15, b);
                s13.Add(s14);
              }
              while (b.TryReadFieldHeader(s12));
              s11 = (object)s11 == (object)s10 ? null : s10;
              if (s11 != null)
              {
                a.Marquees = s11;
              }
              break;
            }
          case 3:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s16 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s16, b);
                a = s16;
              }
              List<TorneVik.Common.EventDto> s17, s18;
              s17 = a.Events;
              s18 = s17;
              if (s17 == null)
              {
                s17 = new global::System.Collections.Generic.List<TorneVik.Common.EventDto>();
              }
              int s19 = b.FieldNumber;
              do
              {
                List<TorneVik.Common.EventDto> s20 = s17;
                TorneVik.Common.EventDto s21;
                SubItemToken s22 = ProtoReader.StartSubItem(b);
                s21 = Read(default(TorneVik.Common.EventDto), b);
                ProtoReader.EndSubItem(s22, b);
                s20.Add(s21);
              }
              while (b.TryReadFieldHeader(s19));
              s18 = (object)s18 == (object)s17 ? null : s17;
              if (s18 != null)
              {
                a.Events = s18;
              }
              break;
            }
          case 4:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s23 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s23, b);
                a = s23;
              }
              string s24 = b.ReadString();
              if (s24 != null)
              {
                a.Version = s24;
              }
              break;
            }
          case 5:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s25 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s25, b);
                a = s25;
              }
              List<string> s26, s27;
              s26 = a.UpcomingDlcKeys;
              s27 = s26;
              if (s26 == null)
              {
                s26 = new global::System.Collections.Generic.List<String>();
              }
              int s28 = b.FieldNumber;
              do
              {
                // Strings are appended directly, with no sub-item frame, because each field-5
                // entry is a plain length-delimited string.
                s26.Add(b.ReadString());
              }
              while (b.TryReadFieldHeader(s28));
              s27 = (object)s27 == (object)s26 ? null : s26;
              if (s27 != null)
              {
                a.UpcomingDlcKeys = s27;
              }
              break;
            }

          default:
            {
              if (a == null)
              {
                TorneVik.Common.GetEventsResponse s29 = new TorneVik.Common.GetEventsResponse();
                ProtoReader.NoteObject(s29, b);
                a = s29;
              }
              b.SkipField();
              break;
            }
        }
      }
      if (a == null)
      {
        TorneVik.Common.GetEventsResponse s30 = new TorneVik.Common.GetEventsResponse();
        ProtoReader.NoteObject(s30, b);
        a = s30;
      }
      return a;
    }

    /// <summary>
    /// Writes Error (field 1, nested), IsSuccess (field 2), Trace (field 3) and Data (field 101,
    /// nested). The gap in numbering leaves 4–100 unused by this overload.
    /// </summary>
    static void Write(TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> a, ProtoWriter b)
    {
      global::System.Type underlyingType = a.GetType();
      if (underlyingType != typeof(TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>))
        TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>), underlyingType);
      TorneVik.Common.Error errorNullable = a.Error;
      TorneVik.Common.Error s0_0;
      SubItemToken s0_3;
      if (errorNullable == null)
      {
      }
      else
      {
        s0_0 = errorNullable;
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        s0_3 = ProtoWriter.StartSubItem(s0_0, b);
        Write(s0_0, b);
        ProtoWriter.EndSubItem(s0_3, b);
      }
      bool s0_1 = a.IsSuccess;
      // Unlike the reference-typed fields, IsSuccess is written even when false: true becomes
      // bytes 0x10 0x01 and false becomes 0x10 0x00.
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteBoolean(s0_1, b);
      string traceNullable = a.Trace;
      string s0_2;
      if (traceNullable == null)
      {
      }
      else
      {
        s0_2 = traceNullable;
        ProtoWriter.WriteFieldHeader(3, WireType.String, b);
        ProtoWriter.WriteString(s0_2, b);
      }
      TorneVik.Common.GetEventsResponse dataNullable = a.Data;
      TorneVik.Common.GetEventsResponse s0_4;
      SubItemToken s0_7;
      if (dataNullable == null)
      {
      }
      else
      {
        s0_4 = dataNullable;
        // Field 101 needs a two-byte tag. The value (101 << 3) | 2 = 810 is encoded as the varint
        // 0xAA 0x06.
        ProtoWriter.WriteFieldHeader(101, WireType.String, b);
        s0_7 = ProtoWriter.StartSubItem(s0_4, b);
        Write(s0_4, b);
        ProtoWriter.EndSubItem(s0_7, b);
      }
    }

    /// <summary>
    /// Reads the envelope fields. Error and Data are merged into any instances already present,
    /// while IsSuccess and Trace are overwritten.
    /// </summary>
    static global::TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> Read(global::TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> a, ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            {
              if (a == null)
              {
                TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s2 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
                ProtoReader.NoteObject(s2, b);
                a = s2;
              }
              TorneVik.Common.Error s3, s4;
              s3 = a.Error;
              SubItemToken s5 = ProtoReader.StartSubItem(b);
              // The existing Error, possibly null, is passed in. Fields in the stream are
              // therefore merged into it rather than replacing it wholesale.
              s4 = Read(s3, b);
              ProtoReader.EndSubItem(s5, b);
              s3 = s4;
              if (s3 != null)
              {
                a.Error = s3;
              }
              break;
            }
          case 2:
            {
              if (a == null)
              {
                TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s6 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
                ProtoReader.NoteObject(s6, b);
                a = s6;
              }
              // The bool is assigned without a guard, so if field 2 appears more than once, the
              // last occurrence wins.
              bool s7 = b.ReadBoolean();
              a.IsSuccess = s7;
              break;
            }
          case 3:
            {
              if (a == null)
              {
                TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s8 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
                ProtoReader.NoteObject(s8, b);
                a = s8;
              }
              string s9 = b.ReadString();
              if (s9 != null)
              {
                a.Trace = s9;
              }
              break;
            }
          case 101:
            {
              if (a == null)
              {
                TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s10 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
                ProtoReader.NoteObject(s10, b);
                a = s10;
              }
              TorneVik.Common.GetEventsResponse s11, s12;
              s11 = a.Data;
              SubItemToken s13 = ProtoReader.StartSubItem(b);
              // The sub-item frame bounds the nested read. Its ReadFieldHeader loop returns 0 at
              // the end of the Data payload and does not consume the envelope's remaining fields.
              s12 = Read(s11, b);
              ProtoReader.EndSubItem(s13, b);
              s11 = s12;
              if (s11 != null)
              {
                a.Data = s11;
              }
              break;
            }

          default:
            {
              if (a == null)
              {
                TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s14 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
                ProtoReader.NoteObject(s14, b);
                a = s14;
              }
              b.SkipField();
              break;
            }
        }
      }
      if (a == null)
      {
        TorneVik.Common.Response<TorneVik.Common.GetEventsResponse> s15 = new TorneVik.Common.Response<TorneVik.Common.GetEventsResponse>();
        ProtoReader.NoteObject(s15, b);
        a = s15;
      }
      return a;
    }

    /// <summary>
    /// Writes 17 fields. Id, Order, both times, HideDuration, DurationSeconds and
    /// CountdownWarningSeconds are always written, even at their default values. The string, nested
    /// and list fields are written only when non-null.
    /// </summary>
    static void Write(TorneVik.Common.MarqueeDto a, ProtoWriter b)
    {
      global::System.Type underlyingType = a.GetType();
      if (underlyingType != typeof(TorneVik.Common.MarqueeDto))
        TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.MarqueeDto), underlyingType);
      int s0_0 = a.Id;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
      // WriteInt32 uses plain varint encoding, not zigzag. A negative Id therefore takes ten bytes
      // on the wire, while small positive values take one.
      ProtoWriter.WriteInt32(s0_0, b);
      int s0_1 = a.Order;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(s0_1, b);
      global::System.DateTime s0_2 = a.StartTime;
      ProtoWriter.WriteFieldHeader(3, WireType.String, b);
      // BclHelpers writes the DateTime as its own length-delimited payload, which is why the
      // header uses WireType.String. ReadDateTime on the read side must match this encoding.
      BclHelpers.WriteDateTime(s0_2, b);
      global::System.DateTime s0_3 = a.EndTime;
      ProtoWriter.WriteFieldHeader(4, WireType.String, b);
      BclHelpers.WriteDateTime(s0_3, b);
      bool s0_4 = a.HideDuration;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
      ProtoWriter.WriteBoolean(s0_4, b);
      int s0_5 = a.DurationSeconds;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
      ProtoWriter.WriteInt32(s0_5, b);
      string iconUrlNullable = a.IconUrl;
      string s0_6;
      if (iconUrlNullable == null)
      {
      }
      else
      {
        s0_6 = iconUrlNullable;
        ProtoWriter.WriteFieldHeader(7, WireType.String, b);
        ProtoWriter.WriteString(s0_6, b);
      }
      string bannerBackgroundNullable = a.BannerBackground;
      string s0_8;
      if (bannerBackgroundNullable == null)
      {
      }
      else
      {
        s0_8 = bannerBackgroundNullable;
        ProtoWriter.WriteFieldHeader(8, WireType.String, b);
        ProtoWriter.WriteString(s0_8, b);
      }
      TorneVik.Common.TorneVikEventCategory categoryNullable = a.Category;
      TorneVik.Common.TorneVikEventCategory s0_9;
      SubItemToken s0_16;
      // Category is a nested message written through its own Write overload inside a sub-item
      // frame, just like the list elements.
      if (categoryNullable == null)
      {
      }
      else
      {
        s0_9 = categoryNullable;
        ProtoWriter.WriteFieldHeader(9, WireType.String, b);
        s0_16 = ProtoWriter.StartSubItem(s0_9, b);
        Write(s0_9, b);
        ProtoWriter.EndSubItem(s0_16, b);
      }
      string titleNullable = a.Title;
      string s0_17;
      if (titleNullable == null)
      {
      }
      else
      {
        s0_17 = titleNullable;
        ProtoWriter.WriteFieldHeader(10, WireType.String, b);
        ProtoWriter.WriteString(s0_17, b);
      }
      string subtitleNullable = a.Subtitle;
      string s0_19;
      if (subtitleNullable == null)
      {
      }
      else
      {
        s0_19 = subtitleNullable;
        ProtoWriter.WriteFieldHeader(11, WireType.String, b);
        ProtoWriter.WriteString(s0_19, b);
      }
      string buttonTextNullable = a.ButtonText;
      string s0_20;
      if (buttonTextNullable == null)
      {
      }
      else
      {
        s0_20 = buttonTextNullable;
        ProtoWriter.WriteFieldHeader(12, WireType.String, b);
        ProtoWriter.WriteString(s0_20, b);
      }
      string deepLinkUrlNullable = a.DeepLinkUrl;
      string s0_24;
      if (deepLinkUrlNullable == null)
      {
      }
      else
      {
        s0_24 = deepLinkUrlNullable;
        ProtoWriter.WriteFieldHeader(13, WireType.String, b);
        ProtoWriter.WriteString(s0_24, b);
      }
      List<TorneVik.Common.LineItemAdjustmentDto> rewardsNullable = a.Rewards;
      List<TorneVik.Common.LineItemAdjustmentDto> s0_28;
      SubItemToken s0_35;
      if (rewardsNullable == null)
      {
      }
      else
      {
        s0_28 = rewardsNullable;
        using (var s0_28b = s0_28.GetEnumerator())
        {
          while (s0_28b.MoveNext())
          {
            var s0_29b = s0_28b.Current;
            // Rewards is a repeated nested field: each element is a separate field-14 entry with
            // its own frame.
            ProtoWriter.WriteFieldHeader(14, WireType.String, b);
            s0_35 = ProtoWriter.StartSubItem(s0_29b, b);
            Write(s0_29b, b);
            ProtoWriter.EndSubItem(s0_35, b);
          }
        }
      }
      string metadataNullable = a.Metadata;
      string s0_32;
      if (metadataNullable == null)
      {
      }
      else
      {
        s0_32 = metadataNullable;
        ProtoWriter.WriteFieldHeader(15, WireType.String, b);
        ProtoWriter.WriteString(s0_32, b);
      }
      string dlcKeyNullable = a.DlcKey;
      string s0_33;
      if (dlcKeyNullable == null)
      {
      }
      else
      {
        s0_33 = dlcKeyNullable;
        ProtoWriter.WriteFieldHeader(16, WireType.String, b);
        ProtoWriter.WriteString(s0_33, b);
      }
      int s0_38 = a.CountdownWarningSeconds;
      // Field numbers above 15 need two-byte tags. Field 17 as a varint is (17 << 3) | 0 = 136,
      // written as 0x88 0x01.
      ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
      ProtoWriter.WriteInt32(s0_38, b);
    }

    /// <summary>
    /// Reads all 17 fields. The value-typed properties are overwritten each time their field
    /// appears, Category is merged into the current instance, and Rewards appends to any existing
    /// list.
    /// </summary>
    static global::TorneVik.Common.MarqueeDto Read(global::TorneVik.Common.MarqueeDto a, ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s2 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s2, b);
                a = s2;
              }
              int s3 = b.ReadInt32();
              // There is no null check for value types. If a field is repeated the last value
              // wins, and a field that is absent leaves the property untouched.
              a.Id = s3;
              break;
            }
          case 2:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s4 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s4, b);
                a = s4;
              }
              int s5 = b.ReadInt32();
              a.Order = s5;
              break;
            }
          case 3:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s6 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s6, b);
                a = s6;
              }
              // The time is read through BclHelpers, matching the WriteDateTime call in the Write
              // overload. The reader is positioned on field 3's header, so the length-delimited
              // payload is read here.
              global::System.DateTime s7 = BclHelpers.ReadDateTime(b);
              a.StartTime = s7;
              break;
            }
          case 4:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s8 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s8, b);
                a = s8;
              }
              global::System.DateTime s9 = BclHelpers.ReadDateTime(b);
              a.EndTime = s9;
              break;
            }
          case 5:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s10 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s10, b);
                a = s10;
              }
              bool s11 = b.ReadBoolean();
              a.HideDuration = s11;
              break;
            }
          case 6:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s12 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s12, b);
                a = s12;
              }
              int s13 = b.ReadInt32();
              a.DurationSeconds = s13;
              break;
            }
          case 7:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s14 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s14, b);
                a = s14;
              }
              string s15 = b.ReadString();
              if (s15 != null)
              {
                a.IconUrl = s15;
              }
              break;
            }
          case 8:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s16 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s16, b);
                a = s16;
              }
              string s17 = b.ReadString();
              if (s17 != null)
              {
                a.BannerBackground = s17;
              }
              break;
            }
          case 9:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s18 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s18, b);
                a = s18;
              }
              TorneVik.Common.TorneVikEventCategory s19, s20;
              s19 = a.Category;
              SubItemToken s21 = ProtoReader.StartSubItem(b);
              // The current Category is handed to Read so that incoming fields merge into it. A
              // null current value makes Read create a new instance.
              s20 = Read(s19, b);
              ProtoReader.EndSubItem(s21, b);
              s19 = s20;
              if (s19 != null)
              {
                a.Category = s19;
              }
              break;
            }
          case 10:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s22 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s22, b);
                a = s22;
              }
              string s23 = b.ReadString();
              if (s23 != null)
              {
                a.Title = s23;
              }
              break;
            }
          case 11:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s24 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s24, b);
                a = s24;
              }
              string s25 = b.ReadString();
              if (s25 != null)
              {
                a.Subtitle = s25;
              }
              break;
            }
          case 12:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s26 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s26, b);
                a = s26;
              }
              string s27 = b.ReadString();
              if (s27 != null)
              {
                a.ButtonText = s27;
              }
              break;
            }
          case 13:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s28 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s28, b);
                a = s28;
              }
              string s29 = b.ReadString();
              if (s29 != null)
              {
                a.DeepLinkUrl = s29;
              }
              break;
            }
          case 14:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s30 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s30, b);
                a = s30;
              }
              List<TorneVik.Common.LineItemAdjustmentDto> s31, s32;
              s31 = a.Rewards;
              s32 = s31;
              if (s31 == null)
              {
                s31 = new global::System.Collections.Generic.List<TorneVik.Common.LineItemAdjustmentDto>();
              }
              int s33 = b.FieldNumber;
              do
              {
                List<TorneVik.Common.LineItemAdjustmentDto> s34 = s31;
                TorneVik.Common.LineItemAdjustmentDto s35;
                SubItemToken s36 = ProtoReader.StartSubItem(b);
                // Each reward is read into a new instance and appended. Consecutive field-14
                // entries are consumed in this single pass through TryReadFieldHeader.
                s35 = Read(default(TorneVik.Common.LineItemAdjustmentDto), b);
                ProtoReader.EndSubItem(s36, b);
                s34.Add(s35);
              }
              while (b.TryReadFieldHeader(s33));
              s32 = (object)s32 == (object)s31 ? null : s31;
              if (s32 != null)
              {
                a.Rewards = s32;
              }
              break;
            }
          case 15:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s37 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s37, b);
                a = s37;
              }
              string s38 = b.ReadString();
              if (s38 != null)
              {
                a.Metadata = s38;
              }
              break;
            }
          case 16:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s39 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s39, b);
                a = s39;
              }
              string s40 = b.ReadString();
              if (s40 != null)
              {
                a.DlcKey = s40;
              }
              break;
            }
          case 17:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s41 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s41, b);
                a = s41;
              }
              int s42 = b.ReadInt32();
              a.CountdownWarningSeconds = s42;
              break;
            }

          default:
            {
              if (a == null)
              {
                TorneVik.Common.MarqueeDto s43 = new TorneVik.Common.MarqueeDto();
                ProtoReader.NoteObject(s43, b);
                a = s43;
              }
              b.SkipField();
              break;
            }
        }
      }
      // As in the other Read overloads, a message with no fields still returns a new default
      // instance, so callers never receive null.
      if (a == null)
      {
        TorneVik.Common.MarqueeDto s44 = new TorneVik.Common.MarqueeDto();
        ProtoReader.NoteObject(s44, b);
        a = s44;
      }
      return a;
    }


  }
}

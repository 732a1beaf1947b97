/*
 * Converts a set of event, error, version and response types to and from the protocol buffers wire
 * format through protobuf-net's ProtoWriter and ProtoReader, as pairs of Write and Read overloads
 * on one TypeModel class. Each Write emits fields in field-number order and passes nested objects
 * to the matching Write overload inside a length-prefixed sub-item. Each Read loops over field
 * headers, merges values into the instance it was given or one it creates, and skips unknown
 * fields. The overloads call one another for nesting: Response<FeatureManifestResponse> reaches
 * Error and FeatureManifestResponse, Error reaches FacebookError, and AchievementReadyEvent
 * reaches the Achievement overloads. Readers register each message instance they create with
 * NoteObject.
 */
namespace Pantheon.Client
{
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel
  {
    
    #region TorneVik.Dice.Common.AchievementReadyEvent
    /// <summary>
    /// Rejects any subclass of AchievementReadyEvent, so a derived object is never written as if it
    /// had only the base fields. It then writes Achievement as field 1 inside a sub-item, but only
    /// when Achievement is set.
    /// </summary>
    private static void Write(global::TorneVik.Dice.Common.AchievementReadyEvent a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Dice.Common.AchievementReadyEvent))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Dice.Common.AchievementReadyEvent), a.GetType());
      if(a.Achievement!=null)
      {
        // WireType.String is the length-delimited wire type, used here for a nested message rather
        // than text. StartSubItem opens a length-prefixed section and EndSubItem closes it after
        // the nested Write returns, so the three calls must stay paired in this order.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken st4 = global::ProtoBuf.ProtoWriter.StartSubItem(a.Achievement, b);
        Write(a.Achievement, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(st4, b);
      }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. When the
    /// caller passes an existing instance, it merges into it. A new instance is made only when the
    /// first field arrives, and the check after the loop covers a message with no fields at all.
    /// </summary>
    private static global::TorneVik.Dice.Common.AchievementReadyEvent Read(global::TorneVik.Dice.Common.AchievementReadyEvent a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        switch(num)
        {
          // Unknown field numbers are skipped rather than rejected, so data with fields this
          // reader does not know still loads. The instance is created first, so a message of only
          // unknown fields still yields a registered object.
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Dice.Common.AchievementReadyEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Dice.Common.AchievementReadyEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // Passing the current Achievement lets the Achievement Read overload merge into the
            // existing object. The result replaces the property only when it is non-null, so an
            // absent or empty result never clears a value already set.
            global::TorneVik.Common.Achievement val18 = a.Achievement;
            global::ProtoBuf.SubItemToken st17 = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::TorneVik.Common.Achievement newObj18 = Read(val18, b);
            global::ProtoBuf.ProtoReader.EndSubItem(st17, b);
            global::TorneVik.Common.Achievement val19 = newObj18;
            if(val19!=null)
            {
              a.Achievement = val19;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Dice.Common.AchievementReadyEvent();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.ClientEffect
    /// <summary>
    /// Writes field 1 as a varint whose value comes from this switch, not from the enum's numeric
    /// values: EliteBundle is sent as 0 and HighRoller as 1. Any other value, such as an undefined
    /// number cast to ClientEffect, goes to ThrowEnumException.
    /// </summary>
    private static void Write(global::TorneVik.Common.ClientEffect a, global::ProtoBuf.ProtoWriter b)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      switch(a)
      {
        case global::TorneVik.Common.ClientEffect.EliteBundle : global::ProtoBuf.ProtoWriter.WriteInt32(0, b); break;
        case global::TorneVik.Common.ClientEffect.HighRoller : global::ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
        default: global::ProtoBuf.ProtoWriter.ThrowEnumException(b, a); break;
      }
    }
    /// <summary>
    /// Reads only the varint value, with no field header, and maps it back through the same table.
    /// 0 gives EliteBundle and 1 gives HighRoller; any other number, say 2, reaches
    /// ThrowEnumException with the type and the raw value.
    /// </summary>
    private static global::TorneVik.Common.ClientEffect Read(global::TorneVik.Common.ClientEffect a, global::ProtoBuf.ProtoReader b)
    {
      int wireValue = b.ReadInt32();
      switch(wireValue)
      {
        case 0: a = global::TorneVik.Common.ClientEffect.EliteBundle; break;
        case 1: a = global::TorneVik.Common.ClientEffect.HighRoller; break;
        default: b.ThrowEnumException(typeof(global::TorneVik.Common.ClientEffect), wireValue); break;
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.ClientVersion
    /// <summary>
    /// Writes all three version numbers even when they are zero. Version 2.5.0, for example,
    /// produces field 1 = 2, field 2 = 5 and field 3 = 0, so a reader always receives every part.
    /// </summary>
    private static void Write(global::TorneVik.Common.ClientVersion a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.ClientVersion))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ClientVersion), a.GetType());
      {int val21 = a.MajorVersion;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val21, b);
      }
      {int val22 = a.MinorVersion;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val22, b);
      }
      {int val23 = a.Revision;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val23, b);
      }
    }
    /// <summary>
    /// Each of fields 1 to 3 overwrites its property directly. A missing field leaves the property
    /// as it was on the instance passed in, or at its default on a new one. If a field number
    /// repeats in the stream, the last value read wins.
    /// </summary>
    private static global::TorneVik.Common.ClientVersion Read(global::TorneVik.Common.ClientVersion a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        int new22;
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClientVersion();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClientVersion();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new22 = b.ReadInt32();
            a.MajorVersion = new22;
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClientVersion();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new22 = b.ReadInt32();
            a.MinorVersion = new22;
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClientVersion();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new22 = b.ReadInt32();
            a.Revision = new22;
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.ClientVersion();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.ClubEvent
    /// <summary>
    /// ClubId, Type and Base64Data go out as fields 1 to 3, each only when non-null. A null
    /// property is therefore absent on the wire rather than sent as a value.
    /// </summary>
    private static void Write(global::TorneVik.Common.ClubEvent a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.ClubEvent))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ClubEvent), a.GetType());
      if(a.ClubId!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.ClubId, b);
      }
      if(a.Type!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Type, b);
      }
      if(a.Base64Data!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Base64Data, b);
      }
    }
    /// <summary>
    /// A string is assigned only when ReadString returns non-null. Fields absent from the stream
    /// keep whatever the passed-in instance already held.
    /// </summary>
    private static global::TorneVik.Common.ClubEvent Read(global::TorneVik.Common.ClubEvent a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        string new24;
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClubEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClubEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new24 = b.ReadString();
            if(new24!=null)
            {
              a.ClubId = new24;
            }
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClubEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new24 = b.ReadString();
            if(new24!=null)
            {
              a.Type = new24;
            }
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ClubEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new24 = b.ReadString();
            if(new24!=null)
            {
              a.Base64Data = new24;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.ClubEvent();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.RawServerEvent
    /// <summary>
    /// Uses the same layout as ClubEvent, but with Channel as field 1. All three strings are
    /// optional, and each is left out when null.
    /// </summary>
    private static void Write(global::TorneVik.Common.RawServerEvent a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.RawServerEvent))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.RawServerEvent), a.GetType());
      if(a.Channel!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Channel, b);
      }
      if(a.Type!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Type, b);
      }
      if(a.Base64Data!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Base64Data, b);
      }
    }
    /// <summary>
    /// Mirrors the ClubEvent reader, filling Channel, Type and Base64Data from fields 1 to 3 and
    /// merging into an existing instance when one is passed.
    /// </summary>
    private static global::TorneVik.Common.RawServerEvent Read(global::TorneVik.Common.RawServerEvent a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        string new28;
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.RawServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.RawServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new28 = b.ReadString();
            if(new28!=null)
            {
              a.Channel = new28;
            }
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.RawServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new28 = b.ReadString();
            if(new28!=null)
            {
              a.Type = new28;
            }
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.RawServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new28 = b.ReadString();
            if(new28!=null)
            {
              a.Base64Data = new28;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.RawServerEvent();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.ServerEvent
    /// <summary>
    /// UserId is a plain int, so it is always written as field 1, even when it is 0. Type and
    /// Base64Data are written only when they are non-null.
    /// </summary>
    private static void Write(global::TorneVik.Common.ServerEvent a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.ServerEvent))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.ServerEvent), a.GetType());
      {int val32 = a.UserId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val32, b);
      }
      if(a.Type!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Type, b);
      }
      if(a.Base64Data!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Base64Data, b);
      }
    }
    /// <summary>
    /// Reads UserId from field 1 and the two strings from fields 2 and 3 into the existing or new
    /// ServerEvent. Any other field number is skipped.
    /// </summary>
    private static global::TorneVik.Common.ServerEvent Read(global::TorneVik.Common.ServerEvent a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        int new34;
        string new35;
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new34 = b.ReadInt32();
            a.UserId = new34;
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new35 = b.ReadString();
            if(new35!=null)
            {
              a.Type = new35;
            }
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.ServerEvent();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new35 = b.ReadString();
            if(new35!=null)
            {
              a.Base64Data = new35;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.ServerEvent();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.Error
    /// <summary>
    /// For a FacebookError, its own fields are written first, nested under field 100, followed by
    /// the base Error fields 1 to 4 at the outer level. Any other subclass of Error is rejected.
    /// For example, a FacebookError with FacebookErrorCode 190 and ErrorCode 5 writes field 100
    /// containing field 1 = 190, then an outer field 1 = 5. The shared number 1 does not clash,
    /// because the inner one sits inside the sub-item.
    /// </summary>
    private static void Write(global::TorneVik.Common.Error a, global::ProtoBuf.ProtoWriter b)
    {
      if(a is global::TorneVik.Common.FacebookError)
      {
        global::TorneVik.Common.FacebookError val38 = (global::TorneVik.Common.FacebookError)a;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, b);
        // Passes null rather than the object to StartSubItem. The other nested writes in this
        // class pass the object being written.
        global::ProtoBuf.SubItemToken st40 = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(val38, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(st40, b);
      }
      else
      {
        if(a.GetType()!=typeof(global::TorneVik.Common.Error))
          ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Error), a.GetType());
      }
      {int val39 = a.ErrorCode;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val39, b);
      }
      {System.Net.HttpStatusCode val40 = a.StatusCode;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32((int)val40, b);
      }
      if(a.Message!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Message, b);
      }
      if(a.StackTrace!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.StackTrace, b);
      }
    }
    /// <summary>
    /// The returned object may be a FacebookError even when the caller passed a plain Error or
    /// null, because field 100 swaps in the subtype. Callers must use the return value rather than
    /// the reference they passed in.
    /// </summary>
    private static global::TorneVik.Common.Error Read(global::TorneVik.Common.Error a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        int new46;
        System.Net.HttpStatusCode new47;
        string new48;
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Error();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Error();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new46 = b.ReadInt32();
            a.ErrorCode = new46;
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Error();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // The integer is cast without being checked against the defined HttpStatusCode
            // members, so any number read, for example 799, is kept as it is.
            new47 = (System.Net.HttpStatusCode)b.ReadInt32();
            a.StatusCode = new47;
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Error();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new48 = b.ReadString();
            if(new48!=null)
            {
              a.Message = new48;
            }
            break;
          }
          case 4:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Error();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            new48 = b.ReadString();
            if(new48!=null)
            {
              a.StackTrace = new48;
            }
            break;
          }
          // On field 100, an existing plain Error is replaced by a new FacebookError, and
          // ProtoReader.Merge carries the fields already read into it. When a is null, the cast
          // below yields null and the FacebookError Read creates the instance. When a is already a
          // FacebookError, it is reused.
          case 100:
          {
            if(a!=null && !(a is global::TorneVik.Common.FacebookError))
            {
              global::TorneVik.Common.FacebookError subtypeObj = new global::TorneVik.Common.FacebookError();
              global::ProtoBuf.ProtoReader.NoteObject(subtypeObj, b);
              a = (global::TorneVik.Common.Error)(object)(global::ProtoBuf.ProtoReader.Merge(b, a, subtypeObj));
            }
            global::TorneVik.Common.FacebookError val47 = (global::TorneVik.Common.FacebookError)a;
            global::ProtoBuf.SubItemToken st49 = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::TorneVik.Common.FacebookError newObj49 = Read(val47, b);
            global::ProtoBuf.ProtoReader.EndSubItem(st49, b);
            // From here on, a is the subtype instance. Base fields that come after field 100, as
            // they do in the order Write emits them, therefore land on the FacebookError.
            a = newObj49;
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.Error();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.FacebookError
    /// <summary>
    /// Writes only FacebookErrorCode, as field 1, and writes it even when it is 0. The base Error
    /// fields are written by the Error overload around this sub-item.
    /// </summary>
    private static void Write(global::TorneVik.Common.FacebookError a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.FacebookError))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.FacebookError), a.GetType());
      {int val50 = a.FacebookErrorCode;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteInt32(val50, b);
      }
    }
    /// <summary>
    /// Called by the Error reader for field 100, with either a FacebookError or null. When given
    /// null, it creates and registers a new FacebookError.
    /// </summary>
    private static global::TorneVik.Common.FacebookError Read(global::TorneVik.Common.FacebookError a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.FacebookError();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.FacebookError();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int new56 = b.ReadInt32();
            a.FacebookErrorCode = new56;
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.FacebookError();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.FeatureManifestResponse
    private static void Write(global::TorneVik.Common.FeatureManifestResponse a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.FeatureManifestResponse))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.FeatureManifestResponse), a.GetType());
      // Each entry of Manifest is written as its own occurrence of field 1, in whatever order the
      // HashSet enumerates. An empty set and a null set both write nothing, so a reader cannot
      // tell them apart.
      if(a.Manifest!=null)
      {
        global::System.Collections.Generic.HashSet<string> val57 = a.Manifest;
        foreach(string val58 in val57)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.ProtoWriter.WriteString(val58, b);
        }
      }
    }
    private static global::TorneVik.Common.FeatureManifestResponse Read(global::TorneVik.Common.FeatureManifestResponse a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.FeatureManifestResponse();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.FeatureManifestResponse();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // Strings are added to the existing set when there is one, otherwise to a new set. The
            // comparison afterwards makes newObj61 null when the set was reused, since it was
            // filled in place, so Manifest is assigned only when a new set was created. Duplicate
            // strings collapse through HashSet.Add.
            global::System.Collections.Generic.HashSet<string> val60 = a.Manifest, newObj61 = val60;
            if(val60==null)
            {
              val60 = new global::System.Collections.Generic.HashSet<string>();
            }
            // TryReadFieldHeader moves on only while the next header carries the same field
            // number. A run of field 1 "a", field 1 "b", field 1 "a" is therefore read in one pass
            // and ends as the set {"a", "b"}. A different field number ends the do loop and is
            // handled by the outer while.
            int readFieldNumber59 = b.FieldNumber;
            do { val60.Add(b.ReadString()); } while(b.TryReadFieldHeader(readFieldNumber59));
            newObj61 = (object)newObj61 == (object)val60 ? null : val60;
            if(newObj61!=null)
            {
              a.Manifest = newObj61;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.FeatureManifestResponse();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
    
    #region TorneVik.Common.Response`1<FeatureManifestResponse>
    /// <summary>
    /// Error is field 1, IsSuccess field 2, Trace field 3 and the Data payload field 101. IsSuccess
    /// is always written, false included, while the other three are written only when non-null.
    /// Error goes through the Error overload, so a FacebookError is nested once more under field
    /// 100 inside field 1.
    /// </summary>
    private static void Write(global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse> a, global::ProtoBuf.ProtoWriter b)
    {
      if(a.GetType()!=typeof(global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>))
        ThrowUnexpectedSubtype(typeof(global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>), a.GetType());
      if(a.Error!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken st66 = global::ProtoBuf.ProtoWriter.StartSubItem(a.Error, b);
        Write(a.Error, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(st66, b);
      }
      {bool val67 = a.IsSuccess;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val67, b);
      }
      if(a.Trace!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Trace, b);
      }
      if(a.Data!=null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken st69 = global::ProtoBuf.ProtoWriter.StartSubItem(a.Data, b);
        Write(a.Data, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(st69, b);
      }
    }
    /// <summary>
    /// Reads into an existing or new response. Error and Data are merged into any objects already
    /// held, and each is replaced only by a non-null result.
    /// </summary>
    private static global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse> Read(global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse> a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while((num = b.ReadFieldHeader()) > 0)
      {
        switch(num)
        {
          default:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.SkipField();
            break;
          }
          case 1:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::TorneVik.Common.Error val71 = a.Error;
            global::ProtoBuf.SubItemToken st70 = global::ProtoBuf.ProtoReader.StartSubItem(b);
            // The Error Read can return a FacebookError rather than the object it was given, which
            // is why newObj72 is stored back instead of relying on val71 having been changed in
            // place.
            global::TorneVik.Common.Error newObj72 = Read(val71, b);
            global::ProtoBuf.ProtoReader.EndSubItem(st70, b);
            global::TorneVik.Common.Error val72 = newObj72;
            if(val72!=null)
            {
              a.Error = val72;
            }
            break;
          }
          case 2:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // IsSuccess is overwritten directly, so a response whose field 2 is absent keeps its
            // earlier or default value.
            bool new74 = b.ReadBoolean();
            a.IsSuccess = new74;
            break;
          }
          case 3:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            string new75 = b.ReadString();
            if(new75!=null)
            {
              a.Trace = new75;
            }
            break;
          }
          case 101:
          {
            if(a==null)
            {
              a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
              global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::TorneVik.Common.FeatureManifestResponse val77 = a.Data;
            global::ProtoBuf.SubItemToken st76 = global::ProtoBuf.ProtoReader.StartSubItem(b);
            // An existing Data object is merged into, so manifest strings read here are added to
            // its current Manifest set rather than replacing it.
            global::TorneVik.Common.FeatureManifestResponse newObj78 = Read(val77, b);
            global::ProtoBuf.ProtoReader.EndSubItem(st76, b);
            global::TorneVik.Common.FeatureManifestResponse val78 = newObj78;
            if(val78!=null)
            {
              a.Data = val78;
            }
            break;
          }
        }
      }
      if(a == null) { // optimized return new
        a = new global::TorneVik.Common.Response<global::TorneVik.Common.FeatureManifestResponse>();
        global::ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    #endregion
  }
}

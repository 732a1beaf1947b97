/*
 * Encodes and decodes several stats DTOs and one response wrapper to and from the protobuf wire
 * format using protobuf-net's ProtoWriter and ProtoReader. Each Write overload emits a field
 * header followed by the value for each member. Nested objects and map entries go to other Write
 * overloads between StartSubItem and EndSubItem calls. Each Read overload loops over field headers
 * until the reader reports none left, switches on the field number, skips unknown numbers, and
 * builds collections by appending entries that share a field number. A type's Write and Read must
 * agree on field numbers and wire types, because the reader routes values only by number.
 */
using ProtoBuf.Meta;
namespace Pantheon.Client {
  #region Serializers
  public sealed partial class Serializers : global::ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Writes CreationDate under field 1 only when it has a value. TotalPlayed, Month, Score and
    /// OpponentScore follow under fields 2, 101, 102 and 103 even when they are zero, so a reader
    /// always receives those four. Fields 1 and 2 carry the same members under the same numbers as
    /// the PvPCustomStatDto writer.
    /// </summary>
    private static void Write(TorneVik.Common.ClosestGameStatDto a, global::ProtoBuf.ProtoWriter b) {
      // Rejects derived types: an instance of a subclass throws instead of being written with only
      // the members this method knows about.
      if(a.GetType() != typeof(TorneVik.Common.ClosestGameStatDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.ClosestGameStatDto), a.GetType());
      global::System.Nullable<global::System.DateTime> mCreationDate = a.CreationDate;
      // The DateTime goes out as a length-delimited nested message through BclHelpers, which is
      // why the wire type is String; the key for field 1 with that wire type is (1 << 3) | 2 = 10.
      if (mCreationDate != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b); global::ProtoBuf.BclHelpers.WriteDateTime((global::System.DateTime)mCreationDate, b); }
      long mTotalPlayed = a.TotalPlayed;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(mTotalPlayed, b);
      int mMonth = a.Month;
      // Field numbers above 15 need a two-byte key: 101 with wire type Variant gives 101 << 3 =
      // 808, which is written as the varint bytes 0xA8 0x06.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, b);
      // An int32 varint is sign-extended, so a negative Month, Score or OpponentScore takes ten
      // bytes, while a small non-negative value takes one.
      global::ProtoBuf.ProtoWriter.WriteInt32(mMonth, b);
      int mScore = a.Score;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(mScore, b);
      int mOpponentScore = a.OpponentScore;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(mOpponentScore, b);
    }
    
    /// <summary>
    /// Fills the instance passed in, or a new one created when the first field is seen, and returns
    /// it. ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the
    /// loop. When a field appears more than once, the later value overwrites the earlier one.
    /// </summary>
    private static TorneVik.Common.ClosestGameStatDto Read(TorneVik.Common.ClosestGameStatDto a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          // Creation waits until a field arrives, and NoteObject registers the new instance with
          // the reader before any of its members are filled.
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          // ReadDateTime returns a plain DateTime, so a present field 1 always leaves CreationDate
          // with a value. An absent field 1 leaves whatever the passed-in instance held.
          global::System.Nullable<global::System.DateTime> mCreationDate = global::ProtoBuf.BclHelpers.ReadDateTime(b);
          a.CreationDate = mCreationDate;
          break;
        }
        case 2: {
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.TotalPlayed = b.ReadInt64();
          break;
        }
        case 101: {
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.Month = b.ReadInt32();
          break;
        }
        case 102: {
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.Score = b.ReadInt32();
          break;
        }
        case 103: {
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.OpponentScore = b.ReadInt32();
          break;
        }
        default: {
          // Unknown field numbers are skipped together with their payload, so a message that
          // carries extra fields still decodes.
          if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          b.SkipField();
          break;
        }
      }
      // This runs when the message had no fields and no instance was passed, so an empty payload
      // still yields a default-constructed object rather than null.
      if(a == null) { a = new TorneVik.Common.ClosestGameStatDto(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
      return a;
    }
    
    /// <summary>
    /// Writes only the two members this type shares with fields 1 and 2 of ClosestGameStatDto.
    /// CreationDate is omitted when null, and TotalPlayed is always written.
    /// </summary>
    private static void Write(TorneVik.Common.PvPCustomStatDto a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.PvPCustomStatDto)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.PvPCustomStatDto), a.GetType());
      global::System.Nullable<global::System.DateTime> mCreationDate = a.CreationDate;
      if (mCreationDate != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b); global::ProtoBuf.BclHelpers.WriteDateTime((global::System.DateTime)mCreationDate, b); }
      long mTotalPlayed = a.TotalPlayed;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(mTotalPlayed, b);
    }
    
    /// <summary>
    /// Unlike the ClosestGameStatDto reader, this one never constructs the object. With a null
    /// instance, ThrowCannotCreateInstance throws on the first field, or at the end for an empty
    /// message, so callers must supply an instance to fill.
    /// </summary>
    private static TorneVik.Common.PvPCustomStatDto Read(TorneVik.Common.PvPCustomStatDto a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PvPCustomStatDto)); a = null; }
          global::System.Nullable<global::System.DateTime> mCreationDate = global::ProtoBuf.BclHelpers.ReadDateTime(b);
          a.CreationDate = mCreationDate;
          break;
        }
        case 2: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PvPCustomStatDto)); a = null; }
          // TotalPlayed is read as a 64-bit varint, matching the WriteInt64 call in the writer.
          a.TotalPlayed = b.ReadInt64();
          break;
        }
        default: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PvPCustomStatDto)); a = null; }
          b.SkipField();
          break;
        }
      }
      if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PvPCustomStatDto)); a = null; }
      return a;
    }
    
    /// <summary>
    /// Writes the seven scalar members under fields 1 to 7 unconditionally, each boolean as a
    /// one-byte varint of 0 or 1. Each map is then written as repeated entries: one field-8 entry
    /// per AccumulationStats pair and one field-9 entry per CountStats pair.
    /// </summary>
    private static void Write(TorneVik.Common.PlayerSingleGameStats a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.PlayerSingleGameStats)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.PlayerSingleGameStats), a.GetType());
      int mUser = a.User;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(mUser, b);
      bool mWinner = a.Winner;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mWinner, b);
      bool mLooser = a.Looser;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mLooser, b);
      bool mResigned = a.Resigned;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mResigned, b);
      long mScore = a.Score;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt64(mScore, b);
      bool mGameCompleted = a.GameCompleted;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mGameCompleted, b);
      bool mTie = a.Tie;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mTie, b);
      // A null map and an empty map both write nothing, so the wire cannot tell them apart, and
      // the reader then leaves the property untouched.
      if(a.AccumulationStats != null)
      foreach(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>> kv in a.AccumulationStats) {
        // Each pair becomes its own length-delimited sub-message, written by the KeyValuePair
        // overload of Write. A map with three keys therefore emits three field-8 entries, in the
        // dictionary's enumeration order.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, b);
        // EndSubItem closes the entry that StartSubItem opened. The token must be passed back for
        // every entry, or the nesting of the output goes wrong.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(kv, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
      if(a.CountStats != null)
      foreach(global::System.Collections.Generic.KeyValuePair<string, int> kv in a.CountStats) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(kv, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
    }
    
    /// <summary>
    /// Requires a non-null instance, as the PvPCustomStatDto reader does: with null, the first
    /// field or the end of an empty message throws through ThrowCannotCreateInstance.
    /// </summary>
    private static TorneVik.Common.PlayerSingleGameStats Read(TorneVik.Common.PlayerSingleGameStats a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.User = b.ReadInt32();
          break;
        }
        case 2: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.Winner = b.ReadBoolean();
          break;
        }
        case 3: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.Looser = b.ReadBoolean();
          break;
        }
        case 4: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.Resigned = b.ReadBoolean();
          break;
        }
        case 5: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          // Score is read as int64 to match the WriteInt64 call for field 5, unlike the int32
          // Score of ClosestGameStatDto.
          a.Score = b.ReadInt64();
          break;
        }
        case 6: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.GameCompleted = b.ReadBoolean();
          break;
        }
        case 7: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          a.Tie = b.ReadBoolean();
          break;
        }
        case 8: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          // newVal keeps the property's original reference while oldVal becomes the dictionary
          // that receives entries. The property is therefore assigned only when a fresh dictionary
          // had to be created, and an existing dictionary is extended in place.
          global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<int>> oldVal = a.AccumulationStats;
          global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<int>> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<int>>(); }
          // FieldNumber is the number of the current header (8 here). It is captured so the loop
          // below keeps consuming entries with that same number.
          int num = b.FieldNumber;
          // TryReadFieldHeader consumes the next header only when it is field 8 again, so
          // consecutive entries are read in one pass. If other fields come between entries, case 8
          // runs again later and appends to the same dictionary, which is now non-null.
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            // The KeyValuePair overload of Read decodes each entry's key and value, starting from
            // a default pair.
            global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>> item = Read(new global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>>(), b);
            // After the entry is closed, it is added through Dictionary's ICollection Add. That
            // Add throws ArgumentException for a key already present, whether it came from an
            // earlier entry or from the dictionary the instance already held.
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>>>)oldVal).Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.AccumulationStats = oldVal; }
          break;
        }
        case 9: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          // Uses the same pattern as field 8 for the string-to-int CountStats map: entries go into
          // the existing dictionary or a fresh one, and the property is assigned only in the
          // second case.
          global::System.Collections.Generic.Dictionary<string, int> oldVal = a.CountStats;
          global::System.Collections.Generic.Dictionary<string, int> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<string, int>(); }
          int num = b.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::System.Collections.Generic.KeyValuePair<string, int> item = Read(new global::System.Collections.Generic.KeyValuePair<string, int>(), b);
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, int>>)oldVal).Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.CountStats = oldVal; }
          break;
        }
        default: {
          if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
          b.SkipField();
          break;
        }
      }
      if(a == null) { global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(TorneVik.Common.PlayerSingleGameStats)); a = null; }
      return a;
    }
    
    /// <summary>
    /// Writes each Behaviors item as its own field-1 sub-message and each StatsStrings pair as a
    /// field-2 entry. List order is kept on the wire, and the reader appends in arrival order, so
    /// Behaviors round-trips in the same order.
    /// </summary>
    private static void Write(TorneVik.Common.StatsResponse a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.StatsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.StatsResponse), a.GetType());
      if(a.Behaviors != null)
      foreach(TorneVik.Common.UserBehaviorDto mBehaviors in a.Behaviors) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mBehaviors, b);
        Write(mBehaviors, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
      if(a.StatsStrings != null)
      foreach(global::System.Collections.Generic.KeyValuePair<string, string> kv in a.StatsStrings) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(kv, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
    }
    
    /// <summary>
    /// Creates the StatsResponse on demand, as the ClosestGameStatDto reader does, so an empty
    /// payload decodes to a new object whose Behaviors and StatsStrings are left as its constructor
    /// set them.
    /// </summary>
    private static TorneVik.Common.StatsResponse Read(TorneVik.Common.StatsResponse a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          if(a == null) { a = new TorneVik.Common.StatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          global::System.Collections.Generic.List<TorneVik.Common.UserBehaviorDto> oldVal = a.Behaviors;
          global::System.Collections.Generic.List<TorneVik.Common.UserBehaviorDto> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.List<TorneVik.Common.UserBehaviorDto>(); }
          int num = b.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            // Passing a typed null selects the UserBehaviorDto overload of Read and makes it
            // produce a fresh object. Unlike the dictionaries, the list keeps duplicates and
            // arrival order.
            TorneVik.Common.UserBehaviorDto item = Read((TorneVik.Common.UserBehaviorDto)null, b);
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            oldVal.Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.Behaviors = oldVal; }
          break;
        }
        case 2: {
          if(a == null) { a = new TorneVik.Common.StatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          global::System.Collections.Generic.Dictionary<string, string> oldVal = a.StatsStrings;
          global::System.Collections.Generic.Dictionary<string, string> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<string, string>(); }
          int num = b.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::System.Collections.Generic.KeyValuePair<string, string> item = Read(new global::System.Collections.Generic.KeyValuePair<string, string>(), b);
            // A duplicate key in StatsStrings makes the Add below throw, as it does for the other
            // maps.
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)oldVal).Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.StatsStrings = oldVal; }
          break;
        }
        default: {
          if(a == null) { a = new TorneVik.Common.StatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          b.SkipField();
          break;
        }
      }
      if(a == null) { a = new TorneVik.Common.StatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
      return a;
    }
    
    /// <summary>
    /// Writes the Stats map as field-1 entries, then LastUpdated, Version and Date under fields 2,
    /// 3 and 101. The two DateTime members are not nullable, so each is always written as a nested
    /// message.
    /// </summary>
    private static void Write(TorneVik.Common.UserDailyStats a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.UserDailyStats)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.UserDailyStats), a.GetType());
      if(a.Stats != null)
      foreach(global::System.Collections.Generic.KeyValuePair<string, long> kv in a.Stats) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(kv, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
      global::System.DateTime mLastUpdated = a.LastUpdated;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.BclHelpers.WriteDateTime(mLastUpdated, b);
      int mVersion = a.Version;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(mVersion, b);
      global::System.DateTime mDate = a.Date;
      // The key for field 101 with wire type String is (101 << 3) | 2 = 810, which is written as
      // the two varint bytes 0xAA 0x06.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.BclHelpers.WriteDateTime(mDate, b);
    }
    
    /// <summary>
    /// Builds the object on demand. Stats entries are merged into any dictionary already present,
    /// and LastUpdated, Version and Date keep their prior values when their fields are absent.
    /// </summary>
    private static TorneVik.Common.UserDailyStats Read(TorneVik.Common.UserDailyStats a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          global::System.Collections.Generic.Dictionary<string, long> oldVal = a.Stats;
          global::System.Collections.Generic.Dictionary<string, long> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<string, long>(); }
          int num = b.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::System.Collections.Generic.KeyValuePair<string, long> item = Read(new global::System.Collections.Generic.KeyValuePair<string, long>(), b);
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, long>>)oldVal).Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.Stats = oldVal; }
          break;
        }
        case 2: {
          if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          // ReadDateTime decodes the nested message that BclHelpers.WriteDateTime produced for
          // field 2, and field 101 is decoded the same way.
          a.LastUpdated = global::ProtoBuf.BclHelpers.ReadDateTime(b);
          break;
        }
        case 3: {
          if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.Version = b.ReadInt32();
          break;
        }
        case 101: {
          if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          a.Date = global::ProtoBuf.BclHelpers.ReadDateTime(b);
          break;
        }
        default: {
          if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          b.SkipField();
          break;
        }
      }
      if(a == null) { a = new TorneVik.Common.UserDailyStats(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
      return a;
    }
    
    /// <summary>
    /// Writes one field-1 entry per pair in StatsResponsesPerUser and leaves the key and value
    /// encoding to the KeyValuePair&lt;int, StatsResponse&gt; overload of Write.
    /// </summary>
    private static void Write(TorneVik.Common.UsersStatsResponse a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.UsersStatsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.UsersStatsResponse), a.GetType());
      if(a.StatsResponsesPerUser != null)
      foreach(global::System.Collections.Generic.KeyValuePair<int, TorneVik.Common.StatsResponse> kv in a.StatsResponsesPerUser) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
        Write(kv, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
      }
    }
    
    /// <summary>
    /// Reads entries into an int-keyed dictionary, where two entries with the same key make Add
    /// throw. An empty payload yields a new UsersStatsResponse with the property untouched.
    /// </summary>
    private static TorneVik.Common.UsersStatsResponse Read(TorneVik.Common.UsersStatsResponse a, global::ProtoBuf.ProtoReader b) {
      int i;
      while((i=b.ReadFieldHeader()) > 0)
      switch (i) {
        case 1: {
          if(a == null) { a = new TorneVik.Common.UsersStatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          global::System.Collections.Generic.Dictionary<int, TorneVik.Common.StatsResponse> oldVal = a.StatsResponsesPerUser;
          global::System.Collections.Generic.Dictionary<int, TorneVik.Common.StatsResponse> newVal = oldVal;
          if (oldVal == null) { oldVal = new global::System.Collections.Generic.Dictionary<int, TorneVik.Common.StatsResponse>(); }
          int num = b.FieldNumber;
          do {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            global::System.Collections.Generic.KeyValuePair<int, TorneVik.Common.StatsResponse> item = Read(new global::System.Collections.Generic.KeyValuePair<int, TorneVik.Common.StatsResponse>(), b);
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<int, TorneVik.Common.StatsResponse>>)oldVal).Add(item);
          } while (b.TryReadFieldHeader(num));
          if (newVal != oldVal) { a.StatsResponsesPerUser = oldVal; }
          break;
        }
        default: {
          if(a == null) { a = new TorneVik.Common.UsersStatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
          b.SkipField();
          break;
        }
      }
      if(a == null) { a = new TorneVik.Common.UsersStatsResponse(); global::ProtoBuf.ProtoReader.NoteObject(a, b); }
      return a;
    }
    
    /// <summary>
    /// Writes Error under field 1 and Data under field 101 only when they are non-null, each as a
    /// nested message written by its own overload. IsSuccess is always written under field 2, and
    /// Trace goes under field 3 only when it is non-null.
    /// </summary>
    private static void Write(TorneVik.Common.Response<TorneVik.Common.UsersStatsResponse> a, global::ProtoBuf.ProtoWriter b) {
      if(a.GetType() != typeof(TorneVik.Common.Response<TorneVik.Common.UsersStatsResponse>)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Response<TorneVik.Common.UsersStatsResponse>), a.GetType());
      TorneVik.Common.Error mError = a.Error;
      if (mError != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b); global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mError, b); Write(mError, b); global::ProtoBuf.ProtoWriter.EndSubItem(token, b); }
      bool mIsSuccess = a.IsSuccess;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(mIsSuccess, b);
      string mTrace = a.Trace;
      // A null Trace writes no field, while an empty string writes field 3 with a length of 0, so
      // the two stay distinct on the wire.
      if (mTrace != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b); global::ProtoBuf.ProtoWriter.WriteString(mTrace, b); }
      TorneVik.Common.UsersStatsResponse mData = a.Data;
      // Data sits at field 101, apart from the wrapper's fields 1 to 3, and the whole
      // UsersStatsResponse, including every per-user entry, is written inside this single
      // sub-item.
      if (mData != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, b); global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mData, b); Write(mData, b); global::ProtoBuf.ProtoWriter.EndSubItem(token, b); }
    }

  }
  #endregion
}

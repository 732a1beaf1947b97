/*
 * Reads and writes recurring-challenge responses, their Response envelope, the push opt-in cache
 * model with its maze records, and level-claim requests, calling protobuf-net's ProtoWriter and
 * ProtoReader directly. Each Write emits a field header before each value, wraps nested messages
 * in StartSubItem and EndSubItem so they are length-prefixed, and hands nested types to their own
 * Write overloads. Each Read loops over field headers until the current message ends, dispatches
 * by field number and skips fields it does not know. Reads merge into a passed-in instance or
 * create one. A Write and its Read must agree on field numbers and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TorneVik.Common;
using TorneVik.Common.RecurringChallenges;
using TorneVik.Common.Progression;
using TorneVik.Common.PushOptIn;

namespace Pantheon.Client
{
    public sealed partial class Serializers : TypeModel
    {
        /// <summary>
        /// Writes each challenge as its own length-prefixed field 1 entry, then CurrentTime as
        /// field 2; the argument must not be null because GetType is called on it.
        /// </summary>
        static void Write(RecurringChallengesResponse recurringChallengesResponse, ProtoWriter protoWriter)
        {
            // The exact type comparison means a subclass instance throws here instead of being
            // written with only the base fields.
            if (recurringChallengesResponse.GetType() != typeof(RecurringChallengesResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(RecurringChallengesResponse), recurringChallengesResponse.GetType());
            // A null list and an empty list both write no field 1, so a reader cannot tell the two
            // apart.
            var list = recurringChallengesResponse.Challenges;
            if (list != null)
            {
                foreach (RecurringChallengeDto challenge in list)
                {
                    // The header goes first, then StartSubItem; EndSubItem must follow the nested
                    // Write, because the token is what lets the writer fill in the nested
                    // message's length.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
                    SubItemToken token = ProtoWriter.StartSubItem(challenge, protoWriter);
                    Write(challenge, protoWriter);
                    ProtoWriter.EndSubItem(token, protoWriter);
                }
            }
            // CurrentTime is written on every call, even when it holds the default DateTime;
            // protobuf-net encodes a DateTime as a nested message, which is why the header uses
            // the length-delimited String wire type.
            var currentTime = recurringChallengesResponse.CurrentTime;
            ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
            BclHelpers.WriteDateTime(currentTime, protoWriter);
        }
        /// <summary>
        /// Merges fields from the reader into the given instance, or into a new one when null is
        /// passed, looping until ReadFieldHeader returns zero at the end of the current message or
        /// sub-message.
        /// </summary>
        static RecurringChallengesResponse Read(RecurringChallengesResponse recurringChallengesResponse, ProtoReader protoReader)
        {
            int key;
            while ((key = protoReader.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                        // The instance is created and registered with NoteObject only when a field
                        // arrives, so an instance that was passed in is kept and filled in place.
                        if (recurringChallengesResponse == null) ProtoReader.NoteObject(recurringChallengesResponse = new RecurringChallengesResponse(), protoReader);
                        var challenges = recurringChallengesResponse.Challenges;
                        // Keeping the original reference lets the check below tell a reused list
                        // from a newly made one.
                        var originalChallenges = challenges;
                        if (challenges == null) challenges = new List<RecurringChallengeDto>();
                        var fieldNumber = protoReader.FieldNumber;
                        // Consecutive field 1 entries are taken in one pass, because
                        // TryReadFieldHeader advances only when the next header is also field 1.
                        // Entries that come later, after other fields, reenter this case and
                        // append to the same list.
                        do
                        {
                            // StartSubItem bounds the reader to the nested message so the inner
                            // Read stops at its end, and EndSubItem moves back to the outer
                            // message; leaving either out misaligns the rest of the stream.
                            SubItemToken token = ProtoReader.StartSubItem(protoReader);
                            // Each challenge is read fresh from default, never merged into an
                            // existing element; items already in the list stay ahead of the new
                            // ones.
                            var challenge = Read(default(RecurringChallengeDto), protoReader);
                            ProtoReader.EndSubItem(token, protoReader);
                            challenges.Add(challenge);
                        } while (protoReader.TryReadFieldHeader(fieldNumber));
                        // This is a reference check. Only a newly created list is stored back.
                        // Example: with Challenges null and two entries read, a new two-item list
                        // is assigned. With Challenges holding one item, the same list ends with
                        // three and the setter is not called.
                        originalChallenges = (object) originalChallenges == (object) challenges ? null : challenges;
                        if (originalChallenges != null) recurringChallengesResponse.Challenges = originalChallenges;
                        continue;
                    case 2:
                        if (recurringChallengesResponse == null) ProtoReader.NoteObject(recurringChallengesResponse = new RecurringChallengesResponse(), protoReader);
                        // If field 2 appears more than once, the last value read wins.
                        var currentTime = BclHelpers.ReadDateTime(protoReader);
                        recurringChallengesResponse.CurrentTime = currentTime;
                        continue;
                }
                // Any other field number still forces the instance to exist, then its payload is
                // skipped instead of failing the read.
                if (recurringChallengesResponse == null) ProtoReader.NoteObject(recurringChallengesResponse = new RecurringChallengesResponse(), protoReader);
                protoReader.SkipField();
            }
            // The instance is still null here only when the message had no fields at all, such as
            // a zero-length sub-message, so the method never returns null.
            if (recurringChallengesResponse == null) ProtoReader.NoteObject(recurringChallengesResponse = new RecurringChallengesResponse(), protoReader);
            return recurringChallengesResponse;
        }
        /// <summary>
        /// Writes the envelope as fields 1 to 3 and the payload as field 101; Error, Trace and Data
        /// are left out when null.
        /// </summary>
        static void Write(Response<RecurringChallengesResponse> response, ProtoWriter protoWriter)
        {
            if (response.GetType() != typeof(Response<RecurringChallengesResponse>)) TypeModel.ThrowUnexpectedSubtype(typeof(Response<RecurringChallengesResponse>), response.GetType());
            Error error;
            SubItemToken token;
            if ((error = response.Error) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
                token = ProtoWriter.StartSubItem(error, protoWriter);
                Write(error, protoWriter);
                ProtoWriter.EndSubItem(token, protoWriter);
            }
            // IsSuccess is written on every call, so a false flag is present on the wire rather
            // than implied by absence.
            var isSuccess = response.IsSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteBoolean(isSuccess, protoWriter);
            var trace = response.Trace;
            if (trace != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, protoWriter);
                ProtoWriter.WriteString(trace, protoWriter);
            }
            RecurringChallengesResponse data;
            if ((data = response.Data) != null)
            {
                // Field 101 must match case 101 in the Read below; any other number would make the
                // payload be skipped as unknown.
                ProtoWriter.WriteFieldHeader(101, WireType.String, protoWriter);
                token = ProtoWriter.StartSubItem(data, protoWriter);
                Write(data, protoWriter);
                ProtoWriter.EndSubItem(token, protoWriter);
            }
        }
        /// <summary>
        /// Reads the envelope fields in any order and merges nested Error and Data into instances
        /// the response already holds.
        /// </summary>
        static Response<RecurringChallengesResponse> Read(Response<RecurringChallengesResponse> response, ProtoReader protoReader)
        {
            int key;
            while ((key = protoReader.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                        if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
                        // The existing Error is passed to the Error overload of Read to be merged
                        // into. The result is stored only when it is not null, so a null result
                        // cannot clear an Error already set.
                        var existingError = response.Error;
                        SubItemToken token = ProtoReader.StartSubItem(protoReader);
                        var readError = Read(existingError, protoReader);
                        ProtoReader.EndSubItem(token, protoReader);
                        Error error;
                        if ((error = readError) != null) response.Error = error;
                        continue;
                    case 2:
                        if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
                        var isSuccess = protoReader.ReadBoolean();
                        response.IsSuccess = isSuccess;
                        continue;
                    case 3:
                        if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
                        var trace = protoReader.ReadString();
                        // Only a non-null string replaces Trace.
                        if (trace != null) response.Trace = trace;
                        continue;
                    case 101:
                        if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
                        // An existing Data object is filled in place by the
                        // RecurringChallengesResponse Read above, which returns that same object.
                        // When Data is null, that Read returns the instance it creates, and that
                        // instance is assigned.
                        var existingData = response.Data;
                        SubItemToken token0 = ProtoReader.StartSubItem(protoReader);
                        var readData = Read(existingData, protoReader);
                        ProtoReader.EndSubItem(token0, protoReader);
                        RecurringChallengesResponse data;
                        if ((data = readData) != null) response.Data = data;
                        continue;
                }
                // Any field other than 1, 2, 3 or 101 is skipped after the response is ensured to
                // exist.
                if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
                protoReader.SkipField();
            }
            // An empty message still yields a new Response, so the caller never gets null.
            if (response == null) ProtoReader.NoteObject(response = new Response<RecurringChallengesResponse>(), protoReader);
            return response;
        }
        /// <summary>
        /// Writes the three dictionaries as repeated key/value sub-messages in fields 1 to 3, then
        /// the flags, counters, tree climb id and last popup time in fields 4 to 9, then the tower
        /// list in field 10 and the season dictionary in field 11. The model must not be null, and
        /// a subclass throws at the type check.
        /// </summary>
        static void Write(TorneVik.Common.PushOptIn.PushOptInCacheModel obj, ProtoWriter writer)
        {
            if (((object) obj).GetType() != typeof(TorneVik.Common.PushOptIn.PushOptInCacheModel)) TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.PushOptIn.PushOptInCacheModel), ((object) obj).GetType());
            Dictionary<string,TorneVik.Common.PushOptIn.PushOptInMazeRecord> mazeRecords;
            if ((mazeRecords = obj.MazeRecordDictionary) != null)
            {
                // Each entry becomes one length-prefixed field 1 sub-message, written by the
                // KeyValuePair overload; a null or empty dictionary writes no field 1 at all.
                foreach (KeyValuePair<string,TorneVik.Common.PushOptIn.PushOptInMazeRecord> item in mazeRecords)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // No instance is passed to StartSubItem, since the pair is a struct and has no
                    // object identity to track.
                    SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            Dictionary<TorneVik.Common.Enums.PushOptInPromptType,int> popupsShown;
            if ((popupsShown = obj.PopupShownDictionary) != null)
            {
                foreach (KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType,int> item0 in popupsShown)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token0 = ProtoWriter.StartSubItem(null, writer);
                    Write(item0, writer);
                    ProtoWriter.EndSubItem(token0, writer);
                }
            }
            Dictionary<TorneVik.Common.Enums.PushOptInPromptType,System.DateTime> firstTimesTriggered;
            if ((firstTimesTriggered = obj.FirstTimeTriggeredDictionary) != null)
            {
                foreach (KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType,System.DateTime> item1 in firstTimesTriggered)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token1 = ProtoWriter.StartSubItem(null, writer);
                    Write(item1, writer);
                    ProtoWriter.EndSubItem(token1, writer);
                }
            }
            // The booleans and ints in fields 4 to 7 are written as varints on every call,
            // defaults included, so zero counters and false flags appear in the output.
            var isPopupDisabled = obj.IsPopupDisabled;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isPopupDisabled, writer);
            var isFlowInProgress = obj.IsFlowInProgress;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isFlowInProgress, writer);
            var completedTournaments = obj.NumberOfCompletedTournaments;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            // A negative count still round-trips, but as an int32 varint it takes ten bytes.
            ProtoWriter.WriteInt32(completedTournaments, writer);
            var completedTreeClimb = obj.NumberOfCompletedTreeClimb;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(completedTreeClimb, writer);
            // Field 8 is written only when the id is not null.
            var lastPlayedTreeClimbId = obj.LastPlayedTreeClimbId;
            if (lastPlayedTreeClimbId != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(lastPlayedTreeClimbId, writer);
            }
            // Field 9 is always written, even for the default DateTime.
            var lastPopupShown = obj.LastPopupShownDateTime;
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            BclHelpers.WriteDateTime(lastPopupShown, writer);
            List<string> playedTowers;
            if ((playedTowers = obj.PlayedDmsTowers) != null)
            {
                // Strings cannot be packed, so a list of three towers writes three field 10
                // headers, each followed by its length-prefixed string.
                foreach (string item2 in playedTowers)
                {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                    ProtoWriter.WriteString(item2, writer);
                }
            }
            Dictionary<string,bool> playedSeasons;
            if ((playedSeasons = obj.DictionaryForPlayedTreeClimbSeasons) != null)
            {
                foreach (KeyValuePair<string,bool> item3 in playedSeasons)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                    Write(item3, writer);
                    ProtoWriter.EndSubItem(token2, writer);
                }
            }
        }
        /// <summary>
        /// Merges a cache model from the reader. The four dictionaries and the tower list are
        /// filled in place when they already exist, and are created and assigned only when null.
        /// </summary>
        static TorneVik.Common.PushOptIn.PushOptInCacheModel Read(TorneVik.Common.PushOptIn.PushOptInCacheModel obj, ProtoReader reader)
        {
            int key;
            while ((key = reader.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        // A field 1 run that ends and restarts later in the stream reenters this
                        // case and adds to the dictionary the first run assigned.
                        var mazeRecords = obj.MazeRecordDictionary;
                        var originalMazeRecords = mazeRecords;
                        if (mazeRecords == null) mazeRecords = new Dictionary<string,TorneVik.Common.PushOptIn.PushOptInMazeRecord>();
                        var mazeRecordsField = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each pair is read by the KeyValuePair overload, starting from a
                            // default pair.
                            var entry = Read(default(KeyValuePair<string,TorneVik.Common.PushOptIn.PushOptInMazeRecord>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Dictionary.Add throws on a key that is already present, so two
                            // entries with one key fail the whole read. So does merging into a
                            // dictionary that already holds a key from the stream. A null string
                            // key is also rejected.
                            mazeRecords.Add(entry.Key, entry.Value);
                        } while (reader.TryReadFieldHeader(mazeRecordsField));
                        // Dictionary does not overload ==, so this compares references: a new
                        // dictionary is assigned to the model, and an existing one was already
                        // filled in place.
                        originalMazeRecords = originalMazeRecords == mazeRecords ? null : mazeRecords;
                        if (originalMazeRecords != null) obj.MazeRecordDictionary = originalMazeRecords;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var popupsShown = obj.PopupShownDictionary;
                        var originalPopupsShown = popupsShown;
                        if (popupsShown == null) popupsShown = new Dictionary<TorneVik.Common.Enums.PushOptInPromptType,int>();
                        var popupsShownField = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            var entry = Read(default(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType,int>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Keyed by the prompt type enum; a prompt type that appears twice, or
                            // that the existing dictionary already holds, makes Add throw.
                            popupsShown.Add(entry.Key, entry.Value);
                        } while (reader.TryReadFieldHeader(popupsShownField));
                        originalPopupsShown = originalPopupsShown == popupsShown ? null : popupsShown;
                        if (originalPopupsShown != null) obj.PopupShownDictionary = originalPopupsShown;
                        continue;
                    case 3:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var firstTimesTriggered = obj.FirstTimeTriggeredDictionary;
                        var originalFirstTimesTriggered = firstTimesTriggered;
                        if (firstTimesTriggered == null) firstTimesTriggered = new Dictionary<TorneVik.Common.Enums.PushOptInPromptType,System.DateTime>();
                        var firstTimesTriggeredField = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            var entry = Read(default(KeyValuePair<TorneVik.Common.Enums.PushOptInPromptType,System.DateTime>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Same rule as field 2: one first-trigger time per prompt type, and a
                            // repeated type throws.
                            firstTimesTriggered.Add(entry.Key, entry.Value);
                        } while (reader.TryReadFieldHeader(firstTimesTriggeredField));
                        originalFirstTimesTriggered = originalFirstTimesTriggered == firstTimesTriggered ? null : firstTimesTriggered;
                        if (originalFirstTimesTriggered != null) obj.FirstTimeTriggeredDictionary = originalFirstTimesTriggered;
                        continue;
                    case 4:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var isPopupDisabled = reader.ReadBoolean();
                        // Later occurrences of a scalar field overwrite earlier ones.
                        obj.IsPopupDisabled = isPopupDisabled;
                        continue;
                    case 5:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var isFlowInProgress = reader.ReadBoolean();
                        obj.IsFlowInProgress = isFlowInProgress;
                        continue;
                    case 6:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var completedTournaments = reader.ReadInt32();
                        obj.NumberOfCompletedTournaments = completedTournaments;
                        continue;
                    case 7:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var completedTreeClimb = reader.ReadInt32();
                        obj.NumberOfCompletedTreeClimb = completedTreeClimb;
                        continue;
                    case 8:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var lastPlayedTreeClimbId = reader.ReadString();
                        // Only a non-null id replaces LastPlayedTreeClimbId.
                        if (lastPlayedTreeClimbId != null) obj.LastPlayedTreeClimbId = lastPlayedTreeClimbId;
                        continue;
                    case 9:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var lastPopupShown = BclHelpers.ReadDateTime(reader);
                        obj.LastPopupShownDateTime = lastPopupShown;
                        continue;
                    case 10:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var playedTowers = obj.PlayedDmsTowers;
                        var originalPlayedTowers = playedTowers;
                        if (playedTowers == null) playedTowers = new List<string>();
                        var playedTowersField = reader.FieldNumber;
                        // Reads each consecutive field 10 string into the list. Unlike the
                        // dictionaries, List.Add accepts repeats, so duplicate towers and towers
                        // already in the list are all kept.
                        do playedTowers.Add(reader.ReadString()); while (reader.TryReadFieldHeader(playedTowersField));
                        originalPlayedTowers = originalPlayedTowers == playedTowers ? null : playedTowers;
                        if (originalPlayedTowers != null) obj.PlayedDmsTowers = originalPlayedTowers;
                        continue;
                    case 11:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                        var playedSeasons = obj.DictionaryForPlayedTreeClimbSeasons;
                        var originalPlayedSeasons = playedSeasons;
                        // Season flags merge like fields 1 to 3, so a season key already present
                        // makes Add throw.
                        if (playedSeasons == null) playedSeasons = new Dictionary<string,bool>();
                        var playedSeasonsField = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            var entry = Read(default(KeyValuePair<string,bool>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            playedSeasons.Add(entry.Key, entry.Value);
                        } while (reader.TryReadFieldHeader(playedSeasonsField));
                        originalPlayedSeasons = originalPlayedSeasons == playedSeasons ? null : playedSeasons;
                        if (originalPlayedSeasons != null) obj.DictionaryForPlayedTreeClimbSeasons = originalPlayedSeasons;
                        continue;
                }
                if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
                // Unknown fields are skipped, so the known fields around them still load.
                reader.SkipField();
            }
            // A message with no fields yields a model holding only its constructor's values, never
            // null.
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInCacheModel(), reader);
            return obj;
        }
        /// <summary>
        /// Writes both fields of a maze record on every call, as varints. Example: a record with
        /// true and 12 writes field 1 holding 1 and field 2 holding 12. The record must not be
        /// null.
        /// </summary>
        static void Write(TorneVik.Common.PushOptIn.PushOptInMazeRecord obj, ProtoWriter writer)
        {
            if (((object) obj).GetType() != typeof(TorneVik.Common.PushOptIn.PushOptInMazeRecord)) TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.PushOptIn.PushOptInMazeRecord), ((object) obj).GetType());
            var usedForPushOptIn = obj.UsedForPushOptIn;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(usedForPushOptIn, writer);
            var exploredTiles = obj.NumberOfExploredTiles;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(exploredTiles, writer);
        }
        /// <summary>
        /// Fills an existing record or a new one; fields missing from the stream leave the record's
        /// current values unchanged.
        /// </summary>
        static TorneVik.Common.PushOptIn.PushOptInMazeRecord Read(TorneVik.Common.PushOptIn.PushOptInMazeRecord obj, ProtoReader reader)
        {
            int key;
            while ((key = reader.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInMazeRecord(), reader);
                        var usedForPushOptIn = reader.ReadBoolean();
                        obj.UsedForPushOptIn = usedForPushOptIn;
                        continue;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInMazeRecord(), reader);
                        var exploredTiles = reader.ReadInt32();
                        obj.NumberOfExploredTiles = exploredTiles;
                        continue;
                }
                if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInMazeRecord(), reader);
                // Unknown fields inside the record's sub-message are skipped without leaving its
                // bounds, because the caller's StartSubItem limits the reader.
                reader.SkipField();
            }
            if (obj == null) ProtoReader.NoteObject(obj = new TorneVik.Common.PushOptIn.PushOptInMazeRecord(), reader);
            return obj;
        }
        /// <summary>
        /// Writes only the level, as a varint in field 1, on every call, so level 0 is sent
        /// explicitly.
        /// </summary>
        static void Write(TorneVik.Common.Progression.ClaimLevelRequest claimLevelRequest, ProtoWriter protoWriter)
        {
            if (claimLevelRequest.GetType() != typeof(TorneVik.Common.Progression.ClaimLevelRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(TorneVik.Common.Progression.ClaimLevelRequest), claimLevelRequest.GetType());
            var level = claimLevelRequest.Level;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(level, protoWriter);
        }
        /// <summary>
        /// Reads field 1 into Level, and a later occurrence overwrites an earlier one. A message
        /// without field 1 leaves Level as the passed instance held it, or at the constructor's
        /// value for a new one.
        /// </summary>
        static TorneVik.Common.Progression.ClaimLevelRequest Read(TorneVik.Common.Progression.ClaimLevelRequest claimLevelRequest, ProtoReader protoReader)
        {
            int key;
            while ((key = protoReader.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                        if (claimLevelRequest == null) ProtoReader.NoteObject(claimLevelRequest = new TorneVik.Common.Progression.ClaimLevelRequest(), protoReader);
                        var level = protoReader.ReadInt32();
                        claimLevelRequest.Level = level;
                        continue;
                }
                if (claimLevelRequest == null) ProtoReader.NoteObject(claimLevelRequest = new TorneVik.Common.Progression.ClaimLevelRequest(), protoReader);
                protoReader.SkipField();
            }
            // An empty message still produces a new request, so the return value is never null.
            if (claimLevelRequest == null) ProtoReader.NoteObject(claimLevelRequest = new TorneVik.Common.Progression.ClaimLevelRequest(), protoReader);
            return claimLevelRequest;
        }
    }
}

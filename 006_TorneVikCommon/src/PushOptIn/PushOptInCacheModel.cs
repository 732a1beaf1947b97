/*
 * Protobuf model of one user's push opt-in state, meant for caching. It holds counters, flags,
 * per-prompt dictionaries keyed by PushOptInPromptType, and per-maze records keyed by string.
 * PushOptInMazeRecord stores how many tiles were explored and whether that maze was already used
 * for a prompt. No member here changes state; any code that updates the model reads and writes
 * these fields directly.
 */
using System;
using System.Collections.Generic;

using TorneVik.Common.Enums;

using ProtoBuf;

namespace TorneVik.Common.PushOptIn
{
    [ProtoContract]
    public class PushOptInCacheModel
    {
        [ProtoMember(1)]
        public Dictionary<string, PushOptInMazeRecord> MazeRecordDictionary { get; set; }
        /// <summary>
        /// Holds a count per prompt type. A prompt type that is missing from the dictionary has no
        /// entry, not an explicit 0.
        /// </summary>
        [ProtoMember(2)]
        public Dictionary<PushOptInPromptType, int> PopupShownDictionary { get; set; }
        [ProtoMember(3)]
        public Dictionary<PushOptInPromptType, DateTime> FirstTimeTriggeredDictionary { get; set; }
        [ProtoMember(4)]
        public bool IsPopupDisabled { get; set; }
        [ProtoMember(5)]
        public bool IsFlowInProgress { get; set; }
        [ProtoMember(6)]
        public int NumberOfCompletedTournaments { get; set; }
        [ProtoMember(7)]
        public int NumberOfCompletedTreeClimb { get; set; }
        [ProtoMember(8)]
        public string LastPlayedTreeClimbId { get; set; }
        /// <summary>
        /// Not nullable, so a user never shown a popup has default(DateTime), not null.
        /// </summary>
        [ProtoMember(9)]
        public DateTime LastPopupShownDateTime { get; set; }
        [ProtoMember(10)]
        public List<string> PlayedDmsTowers { get; set; }
        /// <summary>
        /// Keyed by season id with a bool flag, where PlayedDmsTowers keeps a plain list of ids.
        /// </summary>
        [ProtoMember(11)]
        public Dictionary<string, bool> DictionaryForPlayedTreeClimbSeasons { get; set; }
    }

    [ProtoContract]
    public class PushOptInMazeRecord
    {
        [ProtoMember(1)]
        public bool UsedForPushOptIn { get; set; }
        [ProtoMember(2)]
        public int NumberOfExploredTiles { get; set; }
    }
}

/*
 * Temple of Champions start request carrying pre-level booster names, which ToStartLevelRequest
 * converts into the general StartLevelRequest.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;
using Pantheon.Common.Modules.Puzzles.Game;

namespace Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request
{
    /// <summary>
    /// StartPuzzle Request object containing pre-level boosters
    /// </summary>
    [ProtoContract]
    public class StartPuzzleRequest : TorneVik.Common.Request
    {
        [ProtoMember(1)]
        public List<string> PreLevelBoosters { get; set; }

        /// <summary>
        /// Setting this true puts at least one field on the wire even when PreLevelBoosters is null
        /// or empty, because protobuf omits false booleans by default.
        /// </summary>
        [ProtoMember(2)]
        public bool DoesFixEmptyProtoBuffer { get; set; }

        public StartLevelRequest ToStartLevelRequest()
        {
            // The same list reference is handed over rather than a copy, and LocationMeta is set
            // to an empty string rather than left null.
            var innerRequest = new StartLevelRequest
            {
                PreLevelBoosters = PreLevelBoosters,
                LocationMeta = string.Empty
            };

            return innerRequest;
        }
    }
}

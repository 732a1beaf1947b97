/*
 * Request contract carrying a Game Center player id and name. Both are marked Required, so
 * data-annotation validation rejects a missing value.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GameCenterUpdateRequest : Request
    {
        [ProtoMember(1), Required]
        public string PlayerId { get; set; }

        [ProtoMember(2), Required]
        public string PlayerName { get; set; }
    }
}

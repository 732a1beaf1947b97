/*
 * Carries a LedgerEntryType's three values as protobuf fields, with implicit conversions both ways
 * so either type can be passed where the other is expected; a null input converts to null in each
 * direction.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// A LedgerEntryType that gets serialized with the complex string value instead of the int
    /// </summary>
    [ProtoContract]
    public class LedgerEntryTypeDto
    {
        public static implicit operator LedgerEntryType(LedgerEntryTypeDto value)
        {
            // Each call builds a new LedgerEntryType from the three serialized fields.
            return value == null ? null : new LedgerEntryType(value.InternalValue, value.TitanTransactionType, value.LegacyValue);
        }

        public static implicit operator LedgerEntryTypeDto(LedgerEntryType value)
        {
            if (value == null)
            {
                return null;
            }
            return new LedgerEntryTypeDto { InternalValue = value.InternalValue, TitanTransactionType = value.TitanTransactionType, LegacyValue = value.LegacyValue };
        }

        [ProtoMember(1)]
        public string InternalValue { get; set; }
        [ProtoMember(2)]
        public string TitanTransactionType { get; set; }
        [ProtoMember(3)]
        public int? LegacyValue { get; set; }
    }
}

/*
 * Represents an event category as a string-keyed value whose identity is InternalValue alone.
 * Predefined instances pair each name with the matching legacy enum value. Protobuf serialization
 * carries only InternalValue, so LegacyValue is null on any deserialized instance. Equality and
 * hashing both ignore LegacyValue.
 */
namespace TorneVik.Common
{
    using ProtoBuf;
    using System;

    [ProtoContract]
    public class TorneVikEventCategory
    {
        /// <summary>
        /// Instances built elsewhere from the same string compare equal to these, even when their
        /// LegacyValue is null.
        /// </summary>
        public static readonly TorneVikEventCategory EventLobby = new TorneVikEventCategory("EventLobby", EventCategory.EventLobby);
        public static readonly TorneVikEventCategory Tournament = new TorneVikEventCategory("Tournament", EventCategory.Tournament);
        public static readonly TorneVikEventCategory MainLobby = new TorneVikEventCategory("MainLobby", EventCategory.MainLobby);
        public static readonly TorneVikEventCategory ArenaPromotions = new TorneVikEventCategory("ArenaPromotions", EventCategory.ArenaPromotions);
        public static readonly TorneVikEventCategory MainLobbyLockedEventLobby = new TorneVikEventCategory("MainLobbyLockedEventLobby", EventCategory.MainLobbyLockedEventLobby);
        public static readonly TorneVikEventCategory DMC = new TorneVikEventCategory("DMC", EventCategory.DMC);

        /// <summary>
        /// Lets protobuf-net create an instance before setting InternalValue; both properties stay
        /// null.
        /// </summary>
        [Obsolete("For serializer use only", false)]
        public TorneVikEventCategory()
        {
        }

        public TorneVikEventCategory(string internalValue) : this(internalValue, null)
        {
        }

        public TorneVikEventCategory(string internalValue, EventCategory? legacyValue)
        {
            InternalValue = internalValue;
            LegacyValue = legacyValue;
        }

        /// <summary>
        /// Field 1 is the only serialized member; LegacyValue has no ProtoMember attribute.
        /// </summary>
        [ProtoMember(1)]
        public string InternalValue { get; set; }

        [Obsolete("Should only be used to return value to legacy clients.")]
        public EventCategory? LegacyValue { get; set; }
        
        public override bool Equals(object obj)
        {           
            var gc = obj as TorneVikEventCategory;
            if (gc == null)
                return false;

            // Compares only InternalValue, so two categories with null InternalValue are equal.
            return InternalValue == gc.InternalValue;
        }

        public bool Equals(TorneVikEventCategory p)
        {
            // If parameter is null, return false.
            if ((object) p == null)
            {
                return false;
            }

            return InternalValue == p.InternalValue;
        }

        public override int GetHashCode()
        {
            // Null maps to -1 so that null-valued categories, which compare equal, also share a
            // hash code.
            return (InternalValue == null ? -1 : InternalValue.GetHashCode());
        }

        public static bool operator ==(TorneVikEventCategory left, TorneVikEventCategory right)
        {
            // Returns true for two nulls or the same instance; the object casts below avoid
            // recursing into this operator.
            if (ReferenceEquals(left, right))
                return true;

            if ((object) left == null || (object) right == null)
            {
                return false;
            }

            return left.InternalValue == right.InternalValue;
        }

        public static bool operator !=(TorneVikEventCategory left, TorneVikEventCategory right)
        {
            return !(left == right);
        }
    }
}

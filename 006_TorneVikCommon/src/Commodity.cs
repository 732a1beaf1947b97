/*
 * Holds a commodity record and its category as protobuf-serializable classes with virtual
 * properties. The helper methods derive state from the raw fields: whether the commodity maps to a
 * given enum member, whether it is capped, whether its cap can grow and whether it recharges.
 * IsConsumable merges the Consumable flag with a fixed set of keys.
 */
using System;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace TorneVik.Common
{
    [ProtoContract]
	public class Commodity
	{
        [ProtoMember(1)]
        public virtual int Id { get; set; }
        [ProtoMember(2)]
        public virtual string Name { get; set; }
        [ProtoMember(3)]
        public virtual string PluralName { get; set; }
        [ProtoMember(4)]
        public virtual int CategoryId { get; set; }
        [ProtoMember(5)]
        public virtual bool IsExternal { get; set; }
        [ProtoMember(6)]
        public virtual string MappedType { get; set; }
        [ProtoMember(7)]
        public virtual int? MappedValue { get; set; }
        [ProtoMember(8)]
        public virtual string Key { get; set; }
        [ProtoMember(9)]
        public virtual int? Cap { get; set; }
        [ProtoMember(10)]
        public virtual int? RechargeAmount { get; set; }
        [ProtoMember(11)]
        public virtual TimeSpan? RechargeTime { get; set; }
        [ProtoMember(12)]
        public virtual string Metadata { get; set; }
        [ProtoMember(13)]
        public virtual bool System { get; set; }
        [ProtoMember(14)]
        public virtual bool Active { get; set; }
        [Obsolete("Don't use this")]
        public bool IsConsumable
        {
            get
            {
                // legacy code replaced by Commodity.Consumable, but need something to not break domain-level isconsumable checks
                var isConsumable = Key != null && Key.In(
                    CommodityKeys.Coins,
                    CommodityKeys.DiceBonusRolls,
                    CommodityKeys.Energy,
                    CommodityKeys.Stars,
                    CommodityKeys.TournamentTokens);
                return isConsumable || Consumable;
            }
        }
        [ProtoMember(15)]
        public virtual bool Consumable { get; set; }
        [ProtoMember(16)]
        public virtual int? CapIncreaseCommodityId { get; set; }
        [ProtoMember(17)]
        public virtual bool HardCapped { get; set; }

        public bool IsMappedTo(Enum e)
		{
			// MappedType must equal the enum's full type name from GetType().ToString(), namespace
			// included, and MappedValue must equal the member's integer value; a null MappedValue
			// never matches.
			return MappedType == e.GetType().ToString() && MappedValue == Convert.ToInt32(e);
		}     
        public virtual bool IsCapped()
        {
            // Any non-null Cap counts, including 0, so a commodity can be capped yet still fail
            // IsRechargeable.
            return Cap != null; 
        }
        public bool CapCanIncrease() 
        { 
            return CapIncreaseCommodityId != null;
        }
        public virtual bool IsRechargeable()
        {
            // Nulls count as zero and all three must be non-zero: Cap 5, RechargeAmount 1 and
            // RechargeTime of ten minutes gives true, while the same values with Cap null or 0
            // give false.
            return RechargeAmount.GetValueOrDefault() != 0 && RechargeTime.GetValueOrDefault() != default(TimeSpan) && Cap.GetValueOrDefault() != 0; 
        }
	}

    [ProtoContract]
	public class CommodityCategory
	{
        [ProtoMember(1)]
        public virtual int Id { get; set; }
        [ProtoMember(2)]
        public virtual string Name { get; set; }
        [ProtoMember(3)]
        public virtual string Key { get; set; }
        [ProtoMember(4)]
        public virtual bool System { get; set; }
	}
}

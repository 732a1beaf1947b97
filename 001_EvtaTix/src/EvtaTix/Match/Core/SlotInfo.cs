/*
 * Serializable slot data: the row and column come from the ObjectInfo base, and gravity direction
 * and invisibility are stored as the short XML attributes "g" and "i". Through XmlSerializer's
 * ShouldSerialize pattern, gravity is written only when it differs from Down.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    public class SlotInfo : ObjectInfo
    {
        protected Gravity _gravityDirection;

        protected bool _invisible;

        public SlotInfo()
        {
            Name = "Slot";
        }

        public SlotInfo(int row, int col, Gravity gravity, bool invisible = false)
            : base(row, col, "Slot")
        {
            GravityDirection = gravity;
            Invisible = invisible;
        }

        /// <summary>
        /// The copy constructor copies all four values through the main constructor, so each slot
        /// gets its own SlotInfo.
        /// </summary>
        public SlotInfo(SlotInfo info)
            : this(info.Row, info.Column, info.GravityDirection, info.Invisible)
        {
        }

        [XmlAttribute("g")]
        public Gravity GravityDirection
        {
            get { return _gravityDirection; }
            set { _gravityDirection = value; }
        }		
		
        [XmlAttribute("i")]
        public bool Invisible
        {
            get { return _invisible; }
            set { _invisible = value; }
        }

        public bool ShouldSerializeGravityDirection()
        {            
            return GravityDirection != Gravity.Down;
        }
    }
}

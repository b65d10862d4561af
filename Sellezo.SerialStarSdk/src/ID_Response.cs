using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Represents a network ID desctiptor.
    /// </summary>
    public class ID_Response
    {
        /// <summary>
        /// Network is in bits 16 and up, and System is in the low 16 bits.
        /// </summary>
        public ID_Response(int value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets the total network ID descriptor value.
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// Gets or sets the network ID.
        /// </summary>
        public int Network
        {
            // Example: 0x50003 gives Network 5 and System 3.
            get { return Value >> 16; }
            set
            {
                // Only 1 to 0xFE is accepted.
                if (value == 0 || value > 0xFE)
                    throw new ArgumentOutOfRangeException("ID_Network");

                // recalculate the value while keeping the system ID bits
                this.Value = (Value & 0xFFFF) | (value << 16);
            }
        }

        /// <summary>
        /// Gets or sets the system ID.
        /// </summary>
        public int System
        {
            get { return (Value & 0xFFFF); }
            set
            {
                // Only 1 to 0xFE is accepted, although the field spans 16 bits.
                if (value == 0 || value > 0xFE)
                    throw new ArgumentOutOfRangeException("ID_System");

                // recalculate the value while keeping the network ID bits
                this.Value = (Value & 0x00FF0000) + value;
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}

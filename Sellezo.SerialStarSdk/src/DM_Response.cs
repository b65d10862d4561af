using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Represents the DM descriptor.
    /// </summary>
    public class DM_Response
    {
        /// <summary>
        /// Describes bit masks used in the device mode descriptor.
        /// </summary>
        [Flags]
        enum BitMask
        {
            /// <summary>
            /// Bit 3 has no flag here, and the setters below never change it.
            /// </summary>
            None = 0,
            BroadcastReceive = 1 << 0,
            AnalogReference = 1 << 1,
            PacketsRelay = 1 << 2,
            CCA = 1 << 4,
            TrafficEncryption = 1 << 5,
        }

        /// <summary>
        /// Wraps the raw device mode value from the DM parameter.
        /// </summary>
        public DM_Response(int value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the device mode descriptor value.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the wether the device must recieve the sender to receive broadcast messages.
        /// </summary>
        public bool BroadcastReceive
        {
            // Each setter sets or clears only its own bit and keeps all other bits. Example: Value
            // 0x11 reads as BroadcastReceive and CCA set.
            get { return ((BitMask)Value).HasFlag(BitMask.BroadcastReceive); }
            set
            {
                if (value)
                    this.Value = (this.Value | (int)BitMask.BroadcastReceive);
                else
                    this.Value = (this.Value & ~(int)BitMask.BroadcastReceive);
            }
        }

        /// <summary>
        /// Gets or sets a bit indicating that the device is using analog reference mode.
        /// </summary>
        public bool AnalogReference
        {
            get
            {
                return ((BitMask)Value).HasFlag(BitMask.AnalogReference);
            }
            set
            {
                if (value)
                    this.Value = (this.Value | (int)BitMask.AnalogReference);
                else
                    this.Value = (this.Value & ~(int)BitMask.AnalogReference);
            }
        }

        /// <summary>
        /// Gets or sets a bit indicating that the device is using packet relay.
        /// </summary>
        public bool PacketsRelay
        {
            get
            {
                return ((BitMask)Value).HasFlag(BitMask.PacketsRelay);
            }
            set
            {
                if (value)
                    this.Value = (this.Value | (int)BitMask.PacketsRelay);
                else
                    this.Value = (this.Value & ~(int)BitMask.PacketsRelay);
            }
        }

        /// <summary>
        /// Gets or sets a bit indicating that the device is using
        /// Clear Channel Assessment mode.
        /// </summary>
        public bool CCA
        {
            get
            {
                // CCA is bit 4 (0x10), not bit 3.
                return ((BitMask)Value).HasFlag(BitMask.CCA);
            }
            set
            {
                if (value)
                    this.Value = (this.Value | (int)BitMask.CCA);
                else
                    this.Value = (this.Value & ~(int)BitMask.CCA);
            }
        }

        /// <summary>
        /// Gets or sets a bit indicating that the device is using traffic encryption.
        /// </summary>
        public bool TrafficEncryption
        {
            get
            {
                // TrafficEncryption is bit 5 (0x20).
                return ((BitMask)Value).HasFlag(BitMask.TrafficEncryption);
            }
            set
            {
                if (value)
                    this.Value = (this.Value | (int)BitMask.TrafficEncryption);
                else
                    this.Value = (this.Value & ~(int)BitMask.TrafficEncryption);
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}

namespace Sellezo.SerialStarSdk.Uart
{
    /// <summary>
    /// UART communication mode
    /// </summary>
    public enum UartMode : int
    {
        /// <summary>
        /// Transparent mode 
        /// <para/>T-T
        /// </summary>
        Transparent = 0,

        /// <summary>
        /// Packet mode
        /// <para/>P-P
        /// </summary>
        Packet = 1,

        /// <summary>
        /// Packet mode + PacketESC mode
        /// <para/>P + PE
        /// </summary>
        Packet_PacketESC = 2,

        /// <summary>
        /// Packet mode + Transparent mode
        /// <para/>P + T
        /// </summary>
        Packet_Transparent = 3,

        /// <summary>
        /// Reserved
        /// <para/>Reserved
        /// </summary>
        Reserved = 4,

        /// <summary>
        /// Transparent mode + Packet mode
        /// <para/>T + P
        /// </summary>
        Transparent_Packet = 5,

        /// <summary>
        /// Transparent mode + PacketESC mode
        /// <para/>T + PE
        /// </summary>
        Transparent_PacketESC = 6,

        /// <summary>
        /// AT Command mode
        /// </summary>
        AtCommand = 128,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 255,
    }
}

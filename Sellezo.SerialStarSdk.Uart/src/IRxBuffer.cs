namespace Sellezo.SerialStarSdk.Uart
{
    /// <summary>
    /// Abstract RX buffer
    /// </summary>
    public interface IRxBuffer
    {
        /// <summary>
        /// Gets a buffer data
        /// </summary>
        byte[] Data { get; }

        /// <summary>
        /// Gets buffer occupancy
        /// </summary>
        int Occupancy { get; }

        /// <summary>
        /// Releases the buffer
        /// </summary>
        void Discard();

        /// <summary>
        /// Puts data to buffer
        /// </summary>
        /// <param name="tmp">data</param>
        /// <param name="len">length</param>
        void Append(byte[] tmp, int len);

        /// <summary>
        /// Removes buffer content from position to length
        /// </summary>
        /// <param name="pos">position</param>
        /// <param name="len">length</param>
        byte[] RemoveAt(int pos, int len);
    }
}

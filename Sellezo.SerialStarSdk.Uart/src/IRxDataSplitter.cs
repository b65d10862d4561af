namespace Sellezo.SerialStarSdk.Uart
{
    /// <summary>
    /// UART RX data splitter
    /// </summary>
    internal interface IRxDataSplitter
    {
        /// <summary>
        /// New data received
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="length">data length</param>
        void DataReceived(byte[] data, int length);

        /// <summary>
        /// Discard content
        /// </summary>
        void Discard();
    }
}

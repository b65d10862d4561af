/*
 * Event data that carries the frame-corruption exception caught while splitting packet-mode
 * receive data.
 */
using System;


namespace Sellezo.SerialStarSdk.Uart
{
    public class FrameCorruptedEventArgs : EventArgs
    {
        public FrameCorruptedEventArgs(UartFrameCorruptedException ex)
        {
            Error = ex;
        }

        public UartFrameCorruptedException Error { get; }

    }
}

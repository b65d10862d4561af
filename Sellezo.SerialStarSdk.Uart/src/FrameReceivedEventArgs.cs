/*
 * Event data that carries one decoded packet; it is raised for each frame the packet splitter
 * delivers.
 */
using System;


namespace Sellezo.SerialStarSdk.Uart
{
    public class FrameReceivedEventArgs : EventArgs
    {
        public FrameReceivedEventArgs(IPacket frame)
        {
            Frame = frame;
        }

        public IPacket Frame { get; }

    }
}

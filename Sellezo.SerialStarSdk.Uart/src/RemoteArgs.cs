/*
 * Holds the destination id, the remote option flags and the response timeout, all set once by the
 * constructor, which remote packet reads and writes use in place of local settings.
 */
namespace Sellezo.SerialStarSdk.Uart
{
    public class RemoteArgs
    {
        public RemoteArgs(ushort did, RfOptionsAt optionsAt, int timeoutMs)
        {
            Did = did;
            OptionsAt = optionsAt;
            TimeoutMs = timeoutMs;
        }

        public ushort Did { get; private set; }
        public RfOptionsAt OptionsAt { get; private set; }
        public int TimeoutMs { get;  private set; }
    }
}

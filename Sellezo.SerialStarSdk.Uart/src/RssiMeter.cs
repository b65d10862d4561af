/*
 * Tracks the last, lowest and highest of a series of integer readings and how many there were.
 * Clear sets all four values to zero, so Min or Max read before any Update is zero.
 */
namespace Sellezo.SerialStarSdk.Uart
{
    public class RssiMeter
    {
        const int MINIMUM = 0;

        public int Last { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public int Count { get; private set; }

        public void Clear()
        {
            Min = MINIMUM;
            Max = MINIMUM;
            Last = MINIMUM;
            Count = 0;
        }

        /// <summary>
        /// The first value after Clear sets Min and Max.
        /// </summary>
        public void Update(int value)
        {
            Count++;
            Last = value;
            // For example, after Clear the updates -70 and then -60 give Min -70, Max -60, Last
            // -60 and Count 2.
            if (Count == 1 || Max < Last) Max = Last;
            if (Count == 1 || Min > Last) Min = Last;
        }
    }
}

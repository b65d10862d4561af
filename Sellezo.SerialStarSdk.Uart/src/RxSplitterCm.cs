/*
 * Splits text-mode replies on the "\r\n>" prompt. After each chunk it passes everything up to and
 * including the first prompt as a string to the callback, and repeats while enough bytes remain.
 * Text is converted with UartBase.Encoding.
 */
using System;
using System.Text;


namespace Sellezo.SerialStarSdk.Uart
{
    public class RxSplitterCm : RxSplitterBase
    {
        private readonly byte[] RX_NEWLINE;
        /// <summary>
        /// No search is made until at least this many bytes are buffered from the scan position.
        /// </summary>
        private const int MIN_LENGTH = /*\r\n>*/ 4;
        private readonly Action<string> _action;


        public RxSplitterCm(Action<string> action, int capacity = RxBuffer.RX_BUFFER_SIZE) : base(capacity)
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
            RX_NEWLINE = UartBase.Encoding.GetBytes("\r\n>");
        }


        protected override void Decompose()
        {
            bool redo = true;
            while (redo)
            {
                redo = false;
                for (int i = 0; i < _rxBuffer.Occupancy; i++)
                {
                    if (_rxBuffer.Occupancy < (i + MIN_LENGTH))
                    {
                        break;
                    }
                    // If no prompt is found from index 0, none can be found from a later start, so
                    // a match only happens with i at 0.
                    var pos = RxBuffer.IndexOfPattern(_rxBuffer.Data, i, _rxBuffer.Occupancy, RX_NEWLINE);
                    if (pos > -1)
                    {
                        int end = pos + RX_NEWLINE.Length;
                        // Since i is 0 here, end is also the length. Example: with buffer
                        // "OK\r\n>", pos is 2 and end is 5, so RemoveAt(0,5) hands "OK\r\n>" to
                        // the callback.
                        var bytes = _rxBuffer.RemoveAt(i, end);
                        _action.Invoke(UartBase.Encoding.GetString(bytes));
                        // The loop repeats only while at least MIN_LENGTH bytes remain.
                        redo = _rxBuffer.Occupancy >= MIN_LENGTH;
                        break;
                    }//if(pos > -1)
                }//for(int i = 0; i < _rxBuffer.Occupant; i++)
            }
        }
    }
}

/*
 * Holds a set of AT config parameters, an ordered list of baud rates to try, and a Firmware value
 * that is set internally. Default and Empty each build a new instance over
 * UartBase.UART_BAUD_RATES. SetDefaultBaudRate moves a chosen rate to the front so that
 * NextBaudRate yields it first. It builds a new array each time, so the shared rate array passed
 * in is never changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sellezo.SerialStarSdk.Uart
{
    public class Backing
    {
        private int[] _rates;

        public static Backing Default
        {
            get
            {
                return new Backing
                    (new List<IAtConfigParameter>()
                            {
                                  new AtConfigParameter("DM", 0)
                                , new AtConfigParameter("NM", 0)
                                , new AtConfigParameter("SM", 0)
                            }
                                  , UartBase.UART_BAUD_RATES);
            }
        }

        public static Backing Empty
        {
            get
            {
                return new Backing
                    (new List<IAtConfigParameter>()
                                  , UartBase.UART_BAUD_RATES);
            }
        }


        public Backing(IEnumerable<IAtConfigParameter> substrate, int[] rates)
        {
            this.Substrate = substrate ?? throw new ArgumentNullException(nameof(substrate));
            _rates = rates ?? throw new ArgumentNullException(nameof(rates));
            // At least one rate is required because SetDefaultBaudRate reads _rates[0].
            if (_rates.Length < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(rates));
            }
        }

        public Firmware Firmware { get; internal set; }
        public IEnumerable<IAtConfigParameter> Substrate { get; }

        /// <summary>
        /// Example: rates {9600, 115200, 57600} with default 57600 become {57600, 9600, 115200}. A
        /// default that is not already in the list is still put in front, so the list grows by one.
        /// </summary>
        internal void SetDefaultBaudRate(int defaultValue)
        {
            if (_rates[0] == defaultValue)
            {
                return;
            }

            var reordered = new List<int> { defaultValue };
            reordered.AddRange(_rates.Where(x => !(x == defaultValue)));
            _rates = reordered.ToArray();
        }

        /// <summary>
        /// The iterator reads _rates when enumeration starts, so a later SetDefaultBaudRate does
        /// not change an enumeration already in progress.
        /// </summary>
        internal IEnumerable<int> NextBaudRate
        {
            get
            {
                foreach (var x in _rates)
                {
                    yield return x;
                }
            }
        }
    }
}

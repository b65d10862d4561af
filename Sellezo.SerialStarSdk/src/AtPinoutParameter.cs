/*
 * Adds a pin number to a configuration parameter that always has the PinIoControl group and a pack
 * length of 1. The internal constructor takes the pin explicitly and accepts only 2 to 35. The
 * public constructors copy the pin from the AtStaticLibrary entry, which must implement
 * IAtPinNumber.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public class AtPinoutParameter : AtConfigParameter, IAtPinNumber
    {
        const int PACK_LENGTH = 1;

        public int PinNumber { get; private set; }

        internal AtPinoutParameter(string mnemonic,
            int pinNumber,
            IValueRange valueRange,
            int defaultValue,
            AvailableModes modes = AvailableModes.Both,
            int rxTimeout = 100)
            : base(mnemonic, GroupName.PinIoControl, PACK_LENGTH, valueRange, defaultValue, modes, rxTimeout)
        {
            if ((pinNumber < 2) || (pinNumber > 35))
                throw new ArgumentOutOfRangeException("pmpvbLength");

            this.PinNumber = pinNumber;
        }

        public AtPinoutParameter(string mnemonic) : this(mnemonic, ((AtStaticLibrary.Items[mnemonic] as IAtConfigParameter).DefaultValue)) { }

        public AtPinoutParameter(string mnemonic, int paramValue) : base(mnemonic, paramValue)
        {
            // PinNumber comes from the library entry, so the 2 to 35 check of the internal
            // constructor is not applied here.
            IAtPinNumber pinnedAt = AtStaticLibrary.Items[mnemonic] as IAtPinNumber;
            this.PinNumber = pinnedAt.PinNumber;
        }
    }
}

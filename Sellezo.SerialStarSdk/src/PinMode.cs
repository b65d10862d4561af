/*
 * Pin functions. The non-negative members 0x00 through 0x1B match the 0 through 27 values accepted
 * by the pin LimitedRange sets in AtStaticLibrary. The negative members are the signed reading of
 * one byte, as their trailing comments show.
 */
namespace Sellezo.SerialStarSdk
{
    public enum PinMode
    {
        /// <summary>
        /// Adding 256 gives the byte form, so -0x24 + 256 = 0xDC. Casting such a byte through sbyte
        /// gives back the member value.
        /// </summary>
        SystemButton = -0x24, //-36 (0xDC)
        RfRx = -0x1A, //-26 (0xE6)
        RfTx = -0x19, //-25 (0xE7)
        Ground = -0x0A, //-10 (0xF6)
        Reset = -0x05, //-5 (0xFB)
        Vdd = -0x01, //-1 (0xFF)
        Disabled = 0x00,
        NotAvailable = 0x01,
        ADC = 0x02,
        DigitalInput = 0x03,
        DigitalOutputLow = 0x04,
        DigitalOutputHight = 0x05,
        UartTx = 0x06,
        UartRx = 0x07,
        UartCts = 0x08,
        UartRts = 0x09,
        SystemLed = 0x0A,
        SleepRequest = 0x0B,
        SleepStatus = 0x0C,
        CounterInput1 = 0x0D,
        CounterInput2 = 0x0E,
        WakeupInputFallingEdge = 0x0F,
        WakeupInputRisingEdge = 0x10,
        Pwm1 = 0x11,
        Pwm2 = 0x12,
        Pwm3 = 0x13,
        Pwm4 = 0x14,
        RS485_Direction = 0x15,
        PassingDigital = 0x16,
        PassingDigitalIverted = 0x17,
        PassingAnalogPwm1 = 0x18,
        PassingAnalogPwm2 = 0x19,
        PassingAnalogPwm3 = 0x1A,
        PassingAnalogPwm4 = 0x1B,
    }
}

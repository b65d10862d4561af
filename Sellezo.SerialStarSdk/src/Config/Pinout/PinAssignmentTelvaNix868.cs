/*
 * Builds the fixed lookup from each PinMode to the PinAssignment that Pin.Assignment reads for
 * every pin. The three shared ranges are reused across many entries, so modes that allow the same
 * pins share one range object. PinoutConfig.AssignablePins drops pins whose entry is flagged
 * Unavailable. Entries flagged SingleLine are the modes that PinoutConfig lets at most one
 * assignable pin hold.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Sellezo.SerialStarSdk.Constraints;


namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public static class PinAssignmentTelvaNix868
	{
		/// <summary>
		/// Lists the same pin numbers that PinoutConfig builds as configurable pins, so a mode
		/// given this range may sit on any configurable pin.
		/// </summary>
		private static readonly IValueRange pRTCs     = new LimitedRange( "2-4, 6, 7, 9, 11-19, 24, 27-35");
		/// <summary>
		/// Same list as pRTCs but stopping at 15 in the middle block, so UART data lines, PWM
		/// outputs and analog passing inputs cannot use pins 16 to 19.
		/// </summary>
		private static readonly IValueRange UARTs     = new LimitedRange( "2-4, 6, 7, 9, 11-15, 24, 27-35");
		/// <summary>
		/// Drops the middle block 11 to 19 and pin 24, leaving only the left and right blocks; it
		/// is used by sleep request, the counters and the wakeup inputs.
		/// </summary>
		private static readonly IValueRange DINPUTs   = new LimitedRange( "2-4, 6, 7, 9, 27-35");


		/// <summary>
		/// Filled once by the static constructor before first use; a PinMode missing here makes
		/// Pin.Assignment throw KeyNotFoundException.
		/// </summary>
		public static ReadOnlyDictionary<PinMode, PinAssignment> Items;

		static PinAssignmentTelvaNix868()
		{
			// The first six entries and NotAvailable carry Unavailable, Absent and GPIO, and their
			// ranges name exactly the pins PinoutConfig creates as fixed with those modes, so such
			// pins never appear in AssignablePins. Disabled has only the None bit, which leaves it
			// assignable and outside the single-line check; Conflict.Permit uses it to clear a
			// victim. The non-fixed entries with SingleLine, set directly or through InputSingle
			// or OutputSingle, are the UART lines, system LED, sleep request and status, and RS485
			// direction. Reset has no SingleLine bit. A duplicate key makes Add throw, which fails
			// type initialization.
			Items = new ReadOnlyDictionary<PinMode, PinAssignment>(
				new Dictionary<PinMode, PinAssignment>()
				{
					{ PinMode.SystemButton   , new PinAssignment(PinAccessibilities.Input  | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,   "SystemButton",       new SingleRange(36))},
					{ PinMode.RfRx           , new PinAssignment(PinAccessibilities.Output | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,       "RF RX",              new SingleRange(26))},
					{ PinMode.RfTx           , new PinAssignment(PinAccessibilities.Output | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,       "RF TX",              new SingleRange(25))},
					{ PinMode.Ground             , new PinAssignment(                            PinAccessibilities.SingleLine | PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,          "GND",                new SingleRange(10))},
					{ PinMode.Reset           , new PinAssignment(PinAccessibilities.Input  |                             PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,              "Reset",              new SingleRange( 5))},
					{ PinMode.Vdd             , new PinAssignment(                            PinAccessibilities.SingleLine | PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,          "VDD",                new SingleRange( 1))},
					{ PinMode.Disabled        , new PinAssignment(  PinAccessibilities.None,  "Disabled",                     pRTCs) },
					{ PinMode.NotAvailable   , new PinAssignment(  PinAccessibilities.Unavailable | PinAccessibilities.Absent | PinAccessibilities.GPIO,  "Not Available",         new LimitedRange( "8, 15, 20-23")) },
					{ PinMode.ADC             , new PinAssignment(  PinAccessibilities.Input,        "ADC",                   new LimitedRange( "29, 30, 33-35")) },
					{ PinMode.DigitalInput   , new PinAssignment(  PinAccessibilities.Input,        "Digital Input",         pRTCs) },
					{ PinMode.DigitalOutputLow, new PinAssignment(  PinAccessibilities.Output,       "Digital Output LOW",    pRTCs) },
					{ PinMode.DigitalOutputHight, new PinAssignment(  PinAccessibilities.Output,       "Digital Output HIGH",   pRTCs) },

					{ PinMode.UartTx         , new PinAssignment( PinAccessibilities.OutputSingle,  "UART TX",              UARTs) },
					{ PinMode.UartRx         , new PinAssignment( PinAccessibilities.InputSingle,   "UART RX",              UARTs) },
					{ PinMode.UartCts        , new PinAssignment( PinAccessibilities.OutputSingle,  "UART CTS",             pRTCs) },
					{ PinMode.UartRts        , new PinAssignment( PinAccessibilities.InputSingle,   "UART RTS",             pRTCs) },

					{ PinMode.SystemLed      , new PinAssignment( PinAccessibilities.OutputSingle,  "System LED",           pRTCs) },
					{ PinMode.SleepRequest        , new PinAssignment( PinAccessibilities.InputSingle,   "Sleep Request",         DINPUTs) },
					{ PinMode.SleepStatus    , new PinAssignment( PinAccessibilities.OutputSingle,  "Sleep Status",          pRTCs) },

					{ PinMode.CounterInput1    , new PinAssignment( PinAccessibilities.Input,         "Counter Input 1",       DINPUTs) },
					{ PinMode.CounterInput2    , new PinAssignment( PinAccessibilities.Input,         "Counter Input 2",       DINPUTs) },
					{ PinMode.WakeupInputFallingEdge        , new PinAssignment( PinAccessibilities.Input,         "Wakeup Falling Edge",   DINPUTs) },
					{ PinMode.WakeupInputRisingEdge        , new PinAssignment( PinAccessibilities.Input,         "Wakeup Rising Edge",    DINPUTs) },

					{ PinMode.Pwm1            , new PinAssignment( PinAccessibilities.Output,        "PWM1",                  UARTs) },
					{ PinMode.Pwm2            , new PinAssignment( PinAccessibilities.Output,        "PWM2",                  UARTs) },
					{ PinMode.Pwm3            , new PinAssignment( PinAccessibilities.Output,        "PWM3",                  UARTs) },
					{ PinMode.Pwm4            , new PinAssignment( PinAccessibilities.Output,        "PWM4",                  UARTs) },
					{ PinMode.RS485_Direction             , new PinAssignment( PinAccessibilities.OutputSingle,  "RS485 DIRECTION",      pRTCs) },
					{ PinMode.PassingDigital , new PinAssignment( PinAccessibilities.Input,         "Digital Passing",       pRTCs) },
					{ PinMode.PassingDigitalIverted, new PinAssignment( PinAccessibilities.Input,      "Digital Passing Inv",   pRTCs) },

					{ PinMode.PassingAnalogPwm1           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM1",   UARTs) },
					{ PinMode.PassingAnalogPwm2           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM2",   UARTs) },
					{ PinMode.PassingAnalogPwm3           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM3",   UARTs) },
					{ PinMode.PassingAnalogPwm4           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM4",   UARTs) },
				});
		}
	}
}

using System.Collections.ObjectModel;
using System.Collections.Generic;

using Sellezo.SerialStarSdk.Constraints;


namespace Sellezo.SerialStarSdk.Config.Pinout
{
	/// <summary>
	/// Maps each mode to its accessibility flags, its display label, and the pin numbers allowed to
	/// take it.
	/// </summary>
	public static class PinAssignmentTelvaNix868
	{
		/// <summary>
		/// The three ranges nest: DINPUTs is inside UARTs, which is inside pRTCs. UARTs drops pins
		/// 16 to 19 from pRTCs, and DINPUTs also drops 11 to 15 and 24.
		/// </summary>
		private static readonly IValueRange pRTCs     = new LimitedRange( "2-4, 6, 7, 9, 11-19, 24, 27-35");
		private static readonly IValueRange UARTs     = new LimitedRange( "2-4, 6, 7, 9, 11-15, 24, 27-35");
		private static readonly IValueRange DINPUTs   = new LimitedRange( "2-4, 6, 7, 9, 27-35");


		public static ReadOnlyDictionary<PinMode, PinAssignment> Items;

		static PinAssignmentTelvaNix868()
		{
			Items = new ReadOnlyDictionary<PinMode, PinAssignment>(
				new Dictionary<PinMode, PinAssignment>()
				{
					{ PinMode.SYSTEM_BUTTON   , new PinAssignment(PinAccessibilities.Input  | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable,   "SystemButton",       new SingleRange(36))},
					{ PinMode.RF_RX           , new PinAssignment(PinAccessibilities.Output | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable,       "RF RX",              new SingleRange(26))},
					{ PinMode.RF_TX           , new PinAssignment(PinAccessibilities.Output | PinAccessibilities.SingleLine | PinAccessibilities.Unavailable,       "RF TX",              new SingleRange(25))},
					{ PinMode.GND             , new PinAssignment(                            PinAccessibilities.SingleLine | PinAccessibilities.Unavailable,          "GND",                new SingleRange(10))},
					{ PinMode.RESET           , new PinAssignment(PinAccessibilities.Input  |                             PinAccessibilities.Unavailable,              "Reset",              new SingleRange( 5))},
					{ PinMode.VDD             , new PinAssignment(                            PinAccessibilities.SingleLine | PinAccessibilities.Unavailable,          "VDD",                new SingleRange( 1))},
					{ PinMode.DISABLED        , new PinAssignment(  PinAccessibilities.None,  "Disabled",                     pRTCs) },
					{ PinMode.NOT_AVAILABLE   , new PinAssignment(  PinAccessibilities.Unavailable,  "Not Available",         new LimitedRange( "8, 15, 20-23")) },
					{ PinMode.ADC             , new PinAssignment(  PinAccessibilities.Input,        "ADC",                   new LimitedRange( "29, 30, 33-35")) },
					{ PinMode.DIGITAL_INPUT   , new PinAssignment(  PinAccessibilities.Input,        "Digital Input",         pRTCs) },
					{ PinMode.DIGITAL_OUTPUT_L, new PinAssignment(  PinAccessibilities.Output,       "Digital Output LOW",    pRTCs) },
					{ PinMode.DIGITAL_OUTPUT_H, new PinAssignment(  PinAccessibilities.Output,       "Digital Output HIGH",   pRTCs) },

					{ PinMode.UART_TX         , new PinAssignment( PinAccessibilities.OutputSingle,  "UART TX",              UARTs) },
					{ PinMode.UART_RX         , new PinAssignment( PinAccessibilities.InputSingle,   "UART RX",              UARTs) },
					{ PinMode.UART_CTS        , new PinAssignment( PinAccessibilities.OutputSingle,  "UART CTS",             pRTCs) },
					{ PinMode.UART_RTS        , new PinAssignment( PinAccessibilities.InputSingle,   "UART RTS",             pRTCs) },

					{ PinMode.SYSTEM_LED      , new PinAssignment( PinAccessibilities.OutputSingle,  "System LED",           pRTCs) },
					{ PinMode.SLEEP_RQ        , new PinAssignment( PinAccessibilities.InputSingle,   "Sleep Request",         DINPUTs) },
					{ PinMode.SLEEP_STATUS    , new PinAssignment( PinAccessibilities.OutputSingle,  "Sleep Status",          pRTCs) },

					{ PinMode.COUNTER_IN_1    , new PinAssignment( PinAccessibilities.Input,         "Counter Input 1",       DINPUTs) },
					{ PinMode.COUNTER_IN_2    , new PinAssignment( PinAccessibilities.Input,         "Counter Input 2",       DINPUTs) },
					{ PinMode.WAKEUP_F        , new PinAssignment( PinAccessibilities.Input,         "Wakeup Falling Edge",   DINPUTs) },
					{ PinMode.WAKEUP_R        , new PinAssignment( PinAccessibilities.Input,         "Wakeup Rising Edge",    DINPUTs) },

					{ PinMode.PWM1            , new PinAssignment( PinAccessibilities.Output,        "PWM1",                  UARTs) },
					{ PinMode.PWM2            , new PinAssignment( PinAccessibilities.Output,        "PWM2",                  UARTs) },
					{ PinMode.PWM3            , new PinAssignment( PinAccessibilities.Output,        "PWM3",                  UARTs) },
					{ PinMode.PWM4            , new PinAssignment( PinAccessibilities.Output,        "PWM4",                  UARTs) },
					{ PinMode.DIR             , new PinAssignment( PinAccessibilities.OutputSingle,  "RS485 DIRECTION",      pRTCs) },
					{ PinMode.DIGITAL_PASSING , new PinAssignment( PinAccessibilities.Input,         "Digital Passing",       pRTCs) },
					{ PinMode.DIGITAL_PASSING_INV, new PinAssignment( PinAccessibilities.Input,      "Digital Passing Inv",   pRTCs) },

					{ PinMode.POUT1           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM1",   UARTs) },
					{ PinMode.POUT2           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM2",   UARTs) },
					{ PinMode.POUT3           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM3",   UARTs) },
					{ PinMode.POUT4           , new PinAssignment( PinAccessibilities.Input,         "Analog Passing PWM4",   UARTs) },
				});
		}
	}
}

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public abstract class Pin : IPin
	{
		public  const int MIN_PIN_NUMBER  =     1; 
		public  const int MAX_PIN_NUMBER  =    36; 
		
		/// <summary>
		/// Pins 14 to 23 make up the bottom edge. Numbers below 19 count as the left side, so the
		/// left and bottom sides overlap on pins 14 to 18.
		/// </summary>
		private const int FIRST_RIGHT_PIN =    19;
		private const int FIRST_BOTTOM_PIN =   14;
		private const int LAST_BOTTOM_PIN =    23;
	

		/// <summary>
		/// The hash uses the assignment while Equals uses the number and mode. Pins with equal
		/// number and mode share a mode, so their hashes also match.
		/// </summary>
		public override   int  GetHashCode() =>   220682846 ^  Assignment.GetHashCode();
		public override bool     Equals(object obj)         => !(obj == null) && obj is Pin && Equals((Pin)obj);
		public static   bool operator ==(Pin a, Pin b) => (object)a == null ? (object)b == null : a.Equals(b);
		public static   bool operator !=(Pin a, Pin b) => !(a == b);

		public bool Equals(Pin other)
		{
			if ((object)other == null) { return false; }
			if (PinNumber   != other.PinNumber  ) { return false; }
			if (PinMode != other.PinMode) { return false; }

			return true;
		}

		public abstract PinMode    PinMode   { get; set; }

		public Pin(int pinNumber)
		{
			PinNumber = pinNumber;
		}

		public bool         IsBottomSide => PinNumber  >= FIRST_BOTTOM_PIN && PinNumber <= LAST_BOTTOM_PIN;
		public bool         IsLeftSide   => PinNumber  <  FIRST_RIGHT_PIN;
		/// <summary>
		/// The assignment is always looked up in the TelvaNix868 table, whatever the board. Every
		/// PinMode a pin can report must be a key in that table.
		/// </summary>
		public PinAssignment Assignment  => PinAssignmentTelvaNix868.Items[this.PinMode];
		public int           PinNumber   { get; }
	}
}

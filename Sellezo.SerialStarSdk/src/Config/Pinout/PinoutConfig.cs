/*
 * Builds a module's 36-pin layout from AT parameters and keeps single-line modes unique. The
 * constructor maps each configurable pin to a named parameter and each fixed pin to a constant
 * mode. It also subscribes every parameter's change event to SingleLineConstraint, which rejects a
 * second assignable pin holding the same single-line mode and otherwise raises PinoutChanged.
 * Conflict moves a single-line mode between pins by disabling its holder first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sellezo.SerialStarSdk.Config.Pinout
{
	public class PinoutConfig : IPinoutConfig
	{
		/// <summary>
		/// Order-dependent hash over the assignable pins; the int arithmetic wraps in the default
		/// unchecked context.
		/// </summary>
		public override   int  GetHashCode() =>   243411045 ^  AssignablePins.Aggregate(0, (hash, pin) => hash * 31 + pin.GetHashCode());
		public override bool     Equals(object obj)         => !(obj == null)    && obj is PinoutConfig && Equals((PinoutConfig)obj);
		/// <summary>
		/// Two nulls are equal; a null and a config are not.
		/// </summary>
		public static   bool operator ==(PinoutConfig a, PinoutConfig b) => (object)a == null ? (object)b == null : a.Equals(b);
		public static   bool operator !=(PinoutConfig a, PinoutConfig b) =>   !(a == b);

		public bool Equals(PinoutConfig other)
		{
			if ((object)other == null) { return false; }
			if (AssignablePins.Count() != other.AssignablePins.Count()) { return false; }

			// Pins are compared pairwise by position, in the order Pins.Values yields them, each
			// by number and mode.
			var first = AssignablePins.ToArray();
			var second = other.AssignablePins.ToArray();

			for (int i = 0; i < AssignablePins.Count(); i++)
			{
				if (!first[i].Equals(second[i])) { return false; }
			}

			return true;
		}

		public PinoutConfig(Dictionary<string, IAtConfigParameter> ats, FwBoardId boardId)
		{
			if (ats == null) { throw new ArgumentNullException("ats"); }

			foreach (var item in ats.Values)
			{
				// Removing before adding keeps one subscription from this instance per parameter
				// object, even when an object sits under two keys; every parameter in ats is
				// watched, whether or not a pin uses it.
				item.ParamValueChanged -= SingleLineConstraint;
				item.ParamValueChanged += SingleLineConstraint;
			}

			const int PIN_NUMBER_1 = 1;
			const int PIN_NUMBER_5 = 5;
			const int PIN_NUMBER_8 = 8;
			const int PIN_NUMBER_10 = 10;
			const int PIN_NUMBER_15 = 15;
			const int PIN_NUMBER_20 = 20;
			const int PIN_NUMBER_21 = 21;
			const int PIN_NUMBER_22 = 22;
			const int PIN_NUMBER_23 = 23;
			const int PIN_NUMBER_25 = 25;
			const int PIN_NUMBER_26 = 26;
			const int PIN_NUMBER_36 = 36;

			IPin PIN_15;

			// On the TelvaNix868 board, pin 15 is fixed as not available and B1 is never read, so ats
			// does not need to contain B1.
			if (boardId == FwBoardId.TelvaNix868_20)
			{
				PIN_15 = new PinNotCfgurable(PIN_NUMBER_15, PinMode.NotAvailable);
			}
			else
			{
				// Here and in the list below, a key missing from ats makes the indexer throw
				// KeyNotFoundException.
				PIN_15 = new PinConfigurable(PIN_NUMBER_15, ats["B1"]);
			}

			var pins = new List<IPin>
			{
				new PinNotCfgurable(PIN_NUMBER_1 , PinMode.Vdd),
				new PinConfigurable(2, ats["L0"]),
				new PinConfigurable(3, ats["L1"]),
				new PinConfigurable(4, ats["L2"]),
				new PinNotCfgurable(PIN_NUMBER_5 , PinMode.Reset),
				new PinConfigurable(6, ats["L3"]),
				new PinConfigurable(7, ats["L4"]),
				new PinNotCfgurable(PIN_NUMBER_8 , PinMode.NotAvailable),
				new PinConfigurable(9, ats["L5"]),
				new PinNotCfgurable(PIN_NUMBER_10, PinMode.Ground),
				new PinConfigurable(11, ats["L6"]),
				new PinConfigurable(12, ats["L7"]),
				new PinConfigurable(13, ats["L8"]),
				new PinConfigurable(14, ats["B0"]),
				PIN_15,
				new PinConfigurable(16, ats["B2"]),
				new PinConfigurable(17, ats["B3"]),
				new PinConfigurable(18, ats["B4"]),
				new PinConfigurable(19, ats["B5"]),
				new PinNotCfgurable(PIN_NUMBER_20, PinMode.NotAvailable),
				new PinNotCfgurable(PIN_NUMBER_21, PinMode.NotAvailable),
				new PinNotCfgurable(PIN_NUMBER_22, PinMode.NotAvailable),
				new PinNotCfgurable(PIN_NUMBER_23, PinMode.NotAvailable),
				new PinConfigurable(24, ats["R9"]),
				new PinNotCfgurable(PIN_NUMBER_25, PinMode.RfTx),
				new PinNotCfgurable(PIN_NUMBER_26, PinMode.RfRx),
				new PinConfigurable(27, ats["R8"]),
				new PinConfigurable(28, ats["R7"]),
				new PinConfigurable(29, ats["R6"]),
				new PinConfigurable(30, ats["R5"]),
				new PinConfigurable(31, ats["R4"]),
				new PinConfigurable(32, ats["R3"]),
				new PinConfigurable(33, ats["R2"]),
				new PinConfigurable(34, ats["R1"]),
				new PinConfigurable(35, ats["R0"]),
				new PinNotCfgurable(PIN_NUMBER_36, PinMode.SystemButton),
			};

			Pins = new ReadOnlyDictionary<int, IPin>(pins.ToDictionary(x => x.PinNumber, x => x));
		}

		public event EventHandler PinoutChanged;

		public IReadOnlyDictionary<int, IPin> Pins { get; }

		/// <summary>
		/// Evaluated anew on each access, so membership follows the pins' current modes.
		/// </summary>
		public IEnumerable<IPin> AssignablePins => Pins.Values.Where(x => !x.Assignment.Pacs.HasFlag(PinAccessibilities.Unavailable));

		public Conflict CheckConflict(IPin violator, PinMode newValue) => new Conflict(this, violator, newValue);

		private void SingleLineConstraint(object sender, EventArgs e)
		{
			var at = sender as IAtConfigParameter;

			// Each single line capable PinMode must be distributed no more than one such a pin.
			if (AssignablePins.Count(x => x.Assignment.Pacs.HasFlag(PinAccessibilities.SingleLine) && (int)x.PinMode == at.ParamValue) > 1)
			{
				throw new SingleLineConstraintException(AssignablePins.First(x => x.Assignment.Pacs.HasFlag(PinAccessibilities.SingleLine) && (int)x.PinMode == at.ParamValue).Assignment.Label);
			}
			else
			{
				PinoutChanged?.Invoke(this, e);
			}
			
		}

		public class Conflict
		{
			private IPin _violator;
			private PinMode _newValue;
			private PinMode _undoValue;

			public IPin Victim { get; }

			internal Conflict(IPinoutConfig pinout, IPin violator, PinMode newValue)
			{
				// When nothing changes, the fields keep their defaults and Victim stays null.
				if (violator.PinMode == newValue) { return; }

				_newValue = newValue;
				_violator = violator;
				// Searches all pins for one holding newValue as a single-line mode; the result is
				// null when newValue is unused or not single-line, and SingleOrDefault throws if
				// two pins match.
				Victim = pinout.Pins.SingleOrDefault(x => x.Value.Assignment.Pacs.HasFlag(PinAccessibilities.SingleLine) && x.Value.PinMode == newValue).Value;
			}

			public void Permit()
			{
				// Requires a non-null Victim. The victim is cleared first so that, once the
				// violator takes newValue, only one pin holds it and SingleLineConstraint does not
				// throw.
				Victim.PinMode = PinMode.Disabled;
				_undoValue = _violator.PinMode;
				_violator.PinMode = _newValue;
			}

			public void Undo()
			{
				// Reverse order: the violator leaves newValue before the victim takes it back,
				// again keeping a single holder.
				_violator.PinMode = _undoValue;
				Victim.PinMode = _newValue;
			}
		}
	}
}

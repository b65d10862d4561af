/*
 * Models an integer AT configuration parameter whose value is checked against a ValueRange,
 * announced through ParamValueChanged and tracked by a Shadow that holds the last committed value.
 * The internal constructor and SetConstraint set constraints explicitly, while the public
 * constructors copy range, pack length and default from the matching AtStaticLibrary entry.
 * Hashing uses the mnemonic alone, and equality compares mnemonic and value. Explicit casts turn
 * the value into an int, a DM_Response or an ID_Response.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    public class AtConfigParameter : AtCommand, IAtConfigParameter
    {
        protected int _paramValue;

        public int DefaultValue { get; private set; }
        public int PackLength { get; }

        public event EventHandler ParamValueChanged;

        public IShadow Shadow { get; private set; }
        public IValueRange ValueRange { get; private set; }

        public virtual int ParamValue
        {
            get { return _paramValue; }
            set
            {
                // The default is accepted even when ValueRange would reject it. A null ValueRange
                // makes the null-conditional result null rather than false, so every value passes.
                bool validValue = (DefaultValue == value);

                if (!validValue)
                {
                    if (ValueRange?.WithinRange(value) == false)
                        throw new ArgumentOutOfRangeException("value", String.Format("Wrong param value ({0}) for {1}.", value, Mnemonic));
                }

                // skip if not actually changed
                // avoid endless cycles when event is registered
                if (_paramValue != value)
                {
                    _paramValue = value;
                    RiseParamValueChanged();
                }
            } // set
        }

        public override int GetHashCode()
        {
            // The hash depends only on Mnemonic, so it stays stable while ParamValue changes, and
            // objects that are Equal always share it.
            return 0x966020B ^ Mnemonic.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Any subclass, such as AtPinoutParameter, can equal a base instance that has the same
            // mnemonic and value.
            return obj is AtConfigParameter && Equals((AtConfigParameter)obj);
        }

        public static bool operator ==(AtConfigParameter a, AtConfigParameter b)
        {
            // ReferenceEquals is used for the null checks so that this operator is not called
            // again.
            if (object.ReferenceEquals(a, null))
                return object.ReferenceEquals(b, null);

            return a.Equals(b);
        }

        public static bool operator !=(AtConfigParameter a, AtConfigParameter b)
        {
            return !(a == b);
        }

        public bool Equals(AtConfigParameter other)
        {
            if (object.ReferenceEquals(other, null))
                return false;

            if (this.Mnemonic != other.Mnemonic)
                return false;

            return this.ParamValue.Equals(other.ParamValue);
        }

        public static explicit operator int(AtConfigParameter at)
        {
            return at.ParamValue;
        }

        /// <summary>
        /// Implements casting from AtConfigParameter to DM_Response.
        /// </summary>
        /// <param name="at">Source AtConfigParameter.</param>
        public static explicit operator DM_Response(AtConfigParameter at)
        {
            ThrowIfInvalidCast<DM_Response>(at, "DM");
            return new DM_Response(at.ParamValue);
        }

        /// <summary>
        /// Implements casting from AtConfigParameter to ID_Response.
        /// </summary>
        /// <param name="at">Source AtConfigParameter.</param>
        public static explicit operator ID_Response(AtConfigParameter at)
        {
            ThrowIfInvalidCast<ID_Response>(at, "ID");
            return new ID_Response(at.ParamValue);
        }

        const string INVALID_MNEMONIC = "ParamValue for {0} cannot be converted to type {1}.";
        const string UNABLE_CAST = "ParamValue {0} doesn't contain a value.";

        /// <summary>
        /// The string comparison is ordinal and case-sensitive, so a cast succeeds only when
        /// Mnemonic matches the expected text exactly; otherwise an InvalidCastException names the
        /// mnemonic and the target type.
        /// </summary>
        static void ThrowIfInvalidCast<T>(AtConfigParameter at, string mnemonic)
        {
            if (string.IsNullOrEmpty(mnemonic))
                throw new ArgumentNullException();

            if (at.Mnemonic != mnemonic)
                throw new InvalidCastException(
                    String.Format(INVALID_MNEMONIC, at.Mnemonic, typeof(T)));
        }

        public override string ToString()
        {
            return this.Mnemonic + this.ParamValue.ToString();
        }

        internal AtConfigParameter(string mnemonic,
            GroupName group,
            int packLength,
            IValueRange valueRange,
            int defaultValue,
            AvailableModes modes = AvailableModes.Both,
            int rxTimeout = 100)
            : base(mnemonic, group, modes, rxTimeout)
        {
            // Only B1 and PL may be built without a range; every other mnemonic needs one, and the
            // default must lie inside it.
            if ((valueRange == null) && (mnemonic != "B1") && (mnemonic != "PL"))
                throw new ArgumentNullException("defaultValue");

            if (valueRange != null && !valueRange.WithinRange(defaultValue))
                throw new ArgumentOutOfRangeException("defaultValue");

            if ((packLength < 1) || (packLength > 4))
                throw new ArgumentOutOfRangeException("pmpvbLength");

            // ValueRange and DefaultValue are set before ParamValue so that the setter checks
            // against them. Shadow is created last so that it snapshots the initial value and
            // Dirty starts false.
            ValueRange = valueRange;
            PackLength = packLength;
            this.DefaultValue = defaultValue;
            this.ParamValue = defaultValue;
            this.Shadow = new ConfigParameterShadow(this);
        }

        /// <summary>
        /// Chains to the value constructor with the library default, which the setter always
        /// accepts.
        /// </summary>
        public AtConfigParameter(string mnemonic) : this(mnemonic, ((AtStaticLibrary.Items[mnemonic] as IAtConfigParameter).DefaultValue)) { }

        public AtConfigParameter(string mnemonic, int paramValue) : base(mnemonic)
        {
            IAtConfigParameter libraryEntry = AtStaticLibrary.Items[mnemonic] as IAtConfigParameter;

            this.ValueRange = libraryEntry.ValueRange;
            this.PackLength = libraryEntry.PackLength;
            this.DefaultValue = libraryEntry.DefaultValue;
            // A value that is outside the copied range and is not the default throws
            // ArgumentOutOfRangeException here.
            this.ParamValue = paramValue;
            this.Shadow = new ConfigParameterShadow(this);
        }

        /// <summary>
        /// Holds the last committed value for its owner: Dirty reports uncommitted edits, Flush
        /// commits them and Restore rolls them back. Example: with 5 committed and the value set to
        /// 7, Dirty is true, and Restore sets 5 again and raises ParamValueChanged.
        /// </summary>
        public class ConfigParameterShadow : IShadow
        {
            readonly AtConfigParameter _at;
            internal int _shadow;

            public ConfigParameterShadow(AtConfigParameter at)
            {
                _at = at;
                _shadow = _at.ParamValue;
            }

            public bool Dirty
            {
                get { return _at.ParamValue != this._shadow; }
            }

            public void Flush()
            {
                if (this._shadow != _at.ParamValue)
                {
                    this._shadow = _at.ParamValue;
                    // The owner's value does not change here, but the event still fires so
                    // listeners learn of the commit; a nested class can call the private
                    // RiseParamValueChanged.
                    _at.RiseParamValueChanged();
                }
            }

            public void Restore()
            {
                if (_at.ParamValue != this._shadow)
                {
                    // Restore goes through the setter, so validation and the change event apply. A
                    // shadow value that is outside a range set later by SetConstraint(IValueRange)
                    // and is not the default throws.
                    _at.ParamValue = this._shadow;
                }
            }

            /// <summary>
            /// Overwrites the committed value without raising an event, which can leave Dirty true.
            /// </summary>
            internal void SetShadow(int value)
            {
                this._shadow = value;
            }
        }

        /// <summary>
        /// Resets the value to the new default and installs a fresh Shadow that starts clean, so
        /// any earlier uncommitted state is dropped.
        /// </summary>
        internal void SetConstraint(IValueRange valueRange, int defaultValue)
        {
            this.ValueRange = valueRange;
            this.DefaultValue = defaultValue;
            this.ParamValue = defaultValue;
            this.Shadow = new ConfigParameterShadow(this);
        }

        /// <summary>
        /// Only the range is swapped; the current value and DefaultValue are not checked again.
        /// </summary>
        internal void SetConstraint(IValueRange valueRange)
        {
            this.ValueRange = valueRange;
        }

        private void RiseParamValueChanged()
        {
            // The null-conditional invoke does nothing when no handler is attached.
            ParamValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

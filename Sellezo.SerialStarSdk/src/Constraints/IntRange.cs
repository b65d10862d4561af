/*
 * Value constraints behind IValueRange. SingleRange accepts exactly one value, FlatRange an
 * inclusive interval, and LimitedRange an explicit set that is often parsed from text. Pl30Range
 * and Pl20Range read from TX power tables, where WithinRange matches the tbi column but Min and
 * Max report the dbm column, so for these two classes Min and Max are not bounds on the accepted
 * values.
 */
using System;
using System.Linq;
using Sellezo.SerialStarSdk.Extensions;

namespace Sellezo.SerialStarSdk.Constraints
{
    public class SingleRange : IntRange
    {
        private readonly int _value;
        public SingleRange(int value)
        {
            _value = value;
        }

        public override bool WithinRange(int paramValue)
        {
            return paramValue == _value;
        }
        public override int Max { get { return _value; } }
        public override int Min { get { return _value; } }
    }

    public abstract class IntRange : IValueRange
    {
        public abstract bool WithinRange(int value);
        public abstract int Min { get; }
        public abstract int Max { get; }
    }

    public class Pl30Range : IntRange
    {
        public override bool WithinRange(int paramValue)
        {
            // Accepts a value only if it equals the tbi code of some table row.
            return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Any(x => x.tbi == paramValue);
        }
        public override int Max
        {
            // Reports the largest dbm figure, not a tbi code. LINQ Max throws
            // InvalidOperationException on an empty table.
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Max(x => x.dbm); }
        }
        public override int Min
        {
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Min(x => x.dbm); }
        }
    }

    public class Pl20Range : IntRange
    {
        public override bool WithinRange(int paramValue)
        {
            return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_20.Any(x => x.tbi == paramValue);
        }
        public override int Max
        {
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_20.Max(x => x.dbm); }
        }
        public override int Min
        {
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_20.Min(x => x.dbm); }
        }
    }

    public class LimitedRange : IntRange
    {
        /// <summary>
        /// Duplicates and order are kept exactly as given.
        /// </summary>
        public int[] Range { get; }

        public LimitedRange(int[] range)
        {
            if (range == null) throw new ArgumentNullException(nameof(range));
            Range = range;
        }
        public LimitedRange(string range)
        {
            // An empty string also throws ArgumentNullException here, not ArgumentException.
            // Parsing errors come from Parse2IntArray as FormatException.
            if (string.IsNullOrEmpty(range)) throw new ArgumentNullException(nameof(range));
            Range = range.Parse2IntArray();
        }
        public override bool WithinRange(int paramValue)
        {
            // Linear search over the array.
            return Range.Contains(paramValue);
        }
        public override int Max
        {
            // Text such as "," parses to an empty array, and Max or Min then throws
            // InvalidOperationException.
            get { return Range.Max(); }
        }

        public override int Min
        {
            get { return Range.Min(); }
        }
    }

    public class FlatRange : IntRange
    {
        private readonly int _min;
        private readonly int _max;
        /// <summary>
        /// min and max are not compared, so with min &gt; max WithinRange is always false.
        /// </summary>
        public FlatRange(int min, int max)
        {
            _min = min;
            _max = max;
        }
        public override bool WithinRange(int paramValue)
        {
            return paramValue >= _min && paramValue <= _max;
        }

        public override int Max { get { return _max; } }

        public override int Min { get { return _min; } }
    }
}

using System;
using System.Linq;
using Sellezo.SerialStarSdk.Extensions;

namespace Sellezo.SerialStarSdk.Constraints
{
    /// <summary>
    /// Accepts exactly one value, which is both Min and Max.
    /// </summary>
    public class SingleRange : IntRange
    {
        private readonly int _a;
        public SingleRange(int a)
        {
            _a = a;
        }

        public override bool WithinRange(int paramValue)
        {
            return paramValue == _a;
        }
        public override int Max { get { return _a; } }
        public override int Min { get { return _a; } }
    }

    public abstract class IntRange : IValueRange
    {
        public abstract bool WithinRange(int value);
        public abstract int Min { get; }
        public abstract int Max { get; }
    }

    /// <summary>
    /// Accepts only the table codes of the 30 model, while Min and Max report dBm, so the two are
    /// in different units.
    /// </summary>
    public class Pl30Range : IntRange
    {
        public override bool WithinRange(int paramValue)
        {
            return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Any(x => x.tbi == paramValue);
        }
        public override int Max
        {
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Max(x => x.dbm); }
        }
        public override int Min
        {
            get { return TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30.Min(x => x.dbm); }
        }
    }

    /// <summary>
    /// Same split of units as the 30 model, using the 20 model table.
    /// </summary>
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

    /// <summary>
    /// Accepts an explicit set of values; Min and Max throw on an empty set.
    /// </summary>
    public class LimitedRange : IntRange
    {
        public int[] Range { get; }

        public LimitedRange(int[] range)
        {
            if (range == null) throw new ArgumentNullException(nameof(range));
            Range = range;
        }
        public LimitedRange(string range)
        {
            if (string.IsNullOrEmpty(range)) throw new ArgumentNullException(nameof(range));
            Range = range.Parse2IntArray();
        }
        public override bool WithinRange(int paramValue)
        {
            return Range.Contains(paramValue);
        }
        public override int Max
        {
            get { return Range.Max(); }
        }

        public override int Min
        {
            get { return Range.Min(); }
        }
    }

    /// <summary>
    /// Inclusive bounds; both ends are accepted.
    /// </summary>
    public class FlatRange : IntRange
    {
        private readonly int _a;
        private readonly int _b;
        public FlatRange(int a, int b)
        {
            _a = a;
            _b = b;
        }
        public override bool WithinRange(int paramValue)
        {
            return paramValue >= _a && paramValue <= _b;
        }

        public override int Max { get { return _b; } }

        public override int Min { get { return _a; } }
    }
}

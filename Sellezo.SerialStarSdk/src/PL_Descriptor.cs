/*
 * Wraps a table of TxPowerDescriptor rows and accepts a value only if some row's tbi equals it.
 * The two subclasses bind the TelvaNix_868_20 and TelvaNix_868_30 tables.
 */
using System;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Implements an utility class for RF output power level values.
    /// </summary>
    public abstract class PL_Descriptor : IPlDescriptor
    {
        readonly TxPowerDescriptor[] _table;

        protected PL_Descriptor(TxPowerDescriptor[] table)
        {
            this._table = table;
        }

        /// <summary>
        /// Returns the stored array itself, so edits made through it also change what WithinRange
        /// sees.
        /// </summary>
        public TxPowerDescriptor[] Table { get { return _table; } }

        public bool WithinRange(int value)
        {
            // Uses a linear scan because the tbi values follow no order. For example, 193 passes
            // for the 868_30 table and 31 passes for the 868_20 table.
            return Array.Exists(_table, (x) => x.tbi == value);
        }
    }

    public class PL_Descriptor_TelvaNix_868_20 : PL_Descriptor
    {
        public PL_Descriptor_TelvaNix_868_20() : base(TxPowerStaticLibraryTelvaNix868.TelvaNix_868_20) { }
    }

    public class PL_Descriptor_TelvaNix_868_30 : PL_Descriptor
    {
        public PL_Descriptor_TelvaNix_868_30() : base(TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30) { }
    }
}

/*
 * Holds two static lookup tables of TxPowerDescriptor rows, each pairing a dbm figure with a tbi
 * code. PL_Descriptor subclasses use these tables to accept or reject tbi values. Rows are listed
 * by falling dbm, and the tbi codes follow no order.
 */
namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Includes all pl setttings table for TelvaNix 868.
    /// </summary>
    public static class TxPowerStaticLibraryTelvaNix868
    {
        /// <summary>
        /// Define output power settings table for for TelvaNix 868 - 20.
        /// </summary>
        public static readonly TxPowerDescriptor[] TelvaNix_868_20 = new TxPowerDescriptor[]
            {
                new TxPowerDescriptor() 
                { 
                    // TelvaNix_868_20 has 30 rows, from dbm 27 down to -32, with steps skipped
                    // below 3. Only its first seven rows, dbm 27 to 21, set IsClaim true. Its tbi
                    // values are distinct, so each accepted code matches one row.
                    dbm = 27, 
                    tbi = 129, 
                    IsClaim = true
                },
                new TxPowerDescriptor() 
                {
                    dbm = 26,
                    tbi = 80,
                    IsClaim = true
                },
                new TxPowerDescriptor()
                { 
                    dbm = 25,
                    tbi = 98,
                    IsClaim = true
                },
                new TxPowerDescriptor() 
                {
                    dbm = 24,
                    tbi = 63,
                    IsClaim = true
                },
                new TxPowerDescriptor()
                {
                    dbm = 23,
                    tbi = 101,
                    IsClaim = true
                },
                new TxPowerDescriptor()
                {
                    dbm = 22,
                    tbi = 56,
                    IsClaim = true
                },
                new TxPowerDescriptor()
                {
                    dbm = 21,
                    tbi = 41,
                    IsClaim = true
                },
                new TxPowerDescriptor()
                {
                    dbm = 20,
                    tbi = 107,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 19,
                    tbi = 108,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 18,
                    tbi = 39,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 17,
                    tbi = 52,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 16,
                    tbi = 37,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 15,
                    tbi = 51,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 14,
                    tbi = 31,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 13,
                    tbi = 29,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 12,
                    tbi = 35,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 11,
                    tbi = 26,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 10,
                    tbi = 25,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 9,
                    tbi = 15,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 8,
                    tbi = 13,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 7,
                    tbi = 11,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 6,
                    tbi = 10,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 5,
                    tbi = 9,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 4,
                    tbi = 33,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 3,
                    tbi = 6,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 1,
                    tbi = 5,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = 0,
                    tbi = 4,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = -3,
                    tbi = 2,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = -6,
                    tbi = 48,
                    IsClaim = false,
                },
                new TxPowerDescriptor()
                {
                    dbm = -32,
                    tbi = 0,
                    IsClaim = false,
                }
            };

        /// <summary>
        /// Define TelvaNix868 - TBi - DBm settings table for TelvaNix 30.
        /// </summary>
        public static readonly TxPowerDescriptor[] TelvaNix_868_30 = new TxPowerDescriptor[]
        { 
            new TxPowerDescriptor()         
            {
                // TelvaNix_868_30 has 41 rows, one for each whole dbm from 10 down to -30, and
                // none sets IsClaim. Its first row carries tbi 193. Codes such as 98 and 107 also
                // appear in the 868_20 table, paired with other dbm values.
                dbm = 10,
                tbi = 193,
                IsClaim = false,
            },

            new TxPowerDescriptor()         
            {
                dbm = 9,
                tbi = 196,
                IsClaim = false
            },

            new TxPowerDescriptor()         
            {
                dbm = 8,
                tbi = 199,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 7,
                tbi = 202,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 6,
                tbi = 205,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 5,
                tbi = 128,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 4,
                tbi = 132,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 3,
                tbi = 135,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 2,
                tbi = 207,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 1,
                tbi = 139,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = 0,
                tbi = 141,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -1,
                tbi = 81,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -2,
                tbi = 98,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -3,
                tbi = 62,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -4,
                tbi = 101,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -5,
                tbi = 87,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -6,
                tbi = 104,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -7,
                tbi = 43,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -8,
                tbi = 107,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -9,
                tbi = 108,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -10,
                tbi = 39,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -11,
                tbi = 38,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -12,
                tbi = 52,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -13,
                tbi = 37,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -14,
                tbi = 51,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -15,
                tbi = 31,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -16,
                tbi = 29,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -17,
                tbi = 50,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -18,
                tbi = 26,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -19,
                tbi = 25,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -20,
                tbi = 34,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -21,
                tbi = 23,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -22,
                tbi = 22,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -23,
                tbi = 11,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -24,
                tbi = 9,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -25,
                tbi = 33,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -26,
                tbi = 7,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -27,
                tbi = 6,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -28,
                tbi = 5,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -29,
                tbi = 4,
                IsClaim = false
            },

            new TxPowerDescriptor()
            {
                dbm = -30,
                tbi = 3,
                IsClaim = false
            },
        };
    }
}

/*
 * Packs a build time into 32 bits: the high 16 bits count whole days since ZERO_DATE, and the low
 * 16 bits count two-second steps since midnight. Parse reads four bytes big-endian. The uint
 * constructor unpacks a stamp into Days, HalfSeconds and BuildDate, and the parameterless
 * constructor packs the current time.
 */
using System;

namespace Sellezo.TelvaNix
{
    public class BuildTimeStamp
    {
        public const byte PSTAMP_LENGTH = 4;
        public static readonly DateTime ZERO_DATE = new DateTime(2011, 1, 1);

        /// <summary>
        /// The package build timestamp.
        /// </summary>
        public uint PackagedBuildStamp { get; private set; }
        public ushort Days { get; private set; }
        public DateTime BuildDate { get; private set; }
        public ushort HalfSeconds { get; private set; }

        public static BuildTimeStamp Parse(byte[] data, int offset)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            if ((data.Length < offset + PSTAMP_LENGTH))
                throw new ArgumentOutOfRangeException("offset");

            // Example: the bytes 00 05 00 64 give 0x00050064, so Days is 5, HalfSeconds is 100,
            // and BuildDate is ZERO_DATE plus 5 days and 200 seconds.
            return new BuildTimeStamp(((uint)data[offset + 0] << 24) +
                                      ((uint)data[offset + 1] << 16) +
                                      ((uint)data[offset + 2] << 8) +
                                       (uint)data[offset + 3]);
        }

        /// <summary>
        /// Instantiate a BuildTimeStamp to the current timestamp
        /// </summary>
        public BuildTimeStamp()
        {
            this.BuildDate = DateTime.Now;

            // Calculate numbers of days since 01-01-2011
            var span = BuildDate - ZERO_DATE;
            Days = (ushort)span.TotalDays;

            // Calculate numbers of seconds in half period for today
            span = BuildDate - DateTime.Today;
            // A day has 86400 seconds, so HalfSeconds stays below 43200 and fits in 16 bits; the
            // casts truncate toward zero.
            HalfSeconds = (ushort) (span.TotalSeconds/2);

            PackagedBuildStamp = ((uint)Days << 16) + HalfSeconds;
        }

        public BuildTimeStamp(uint stamp)
        {
            PackagedBuildStamp = stamp;
            Days = (ushort)(stamp >> 16);
            HalfSeconds = (ushort) (stamp & 0xFFFF);

            var timestamp = ZERO_DATE;
            timestamp = timestamp.AddDays(Days);
            // The rebuilt date is rounded down to a two-second step, so it can differ from the
            // full-precision BuildDate that the parameterless constructor keeps.
            this.BuildDate = timestamp.AddSeconds(HalfSeconds*2);
        }
    }
}

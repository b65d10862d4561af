/*
 * Parses a multi-line VR text reply into six string properties. Lines are split on CRLF, the first
 * line and the last two are dropped, and each remaining "Key: value" line becomes a trimmed pair
 * with trailing periods removed. A reply with only four pairs gets placeholder values for the
 * version and tag fields. Any failure inside the parse is rethrown as FormatException with the
 * original error as inner exception.
 */
using System;
using System.Linq;

namespace Sellezo.SerialStarSdk
{
    public class VR_Response
    {
        public static VR_Response Parse(string response)
        {
            if (string.IsNullOrEmpty(response))
                throw new FormatException("Empty VR CMode response");

            VR_Response vr = null;

            var cr = new[] { "\r\n" };
            var valSepar = new[] { ": " };

            try
            {
                // Blank lines are removed before counting, so Skip and Take count only non-empty
                // lines. With 7 lines, Skip(1).Take(4) keeps indexes 1 through 4 and drops 5 and
                // 6. Fewer than 3 lines take nothing.
                var raw = response.Split(cr, StringSplitOptions.RemoveEmptyEntries);

                // A line without ": " gives a one-element array, so y[1] throws, and a repeated
                // key makes ToDictionary throw. Only the first two parts are used, so a value that
                // itself contains ": " is cut short.
                var pairs = raw
                    .Skip(1)
                    .Take(raw.Length - 3)
                    .Select(x => x.Split(valSepar, StringSplitOptions.None))
                    .ToDictionary(x => x[0].Trim(), y => y[1].Trim().TrimEnd('.'));

                // Only exactly four pairs get these defaults. Five pairs, or four with different
                // keys, miss a key below and end up as FormatException.
                if (pairs.Count == 4)
                {
                    pairs.Add("S/W version", VersionAsFText(FwVersionId.Unknown));
                    pairs.Add("M/B version", "1");
                }

                // Keys must match exactly and with the same case. "Build type" feeds Role and "M/B
                // version" feeds TagId.
                vr = new VR_Response(pairs["Target module"],
                    pairs["Project"], pairs["Build type"], pairs["Build time"],
                    pairs["S/W version"], pairs["M/B version"]);
            }
            catch (Exception ex)
            {
                throw new FormatException("Unable to parse VR CMode response.", ex);
            }

            return vr;
        }

        /// <summary>
        /// Writes the byte as two uppercase hex digits joined by a dot: Build36 (0x36) gives "3.6"
        /// and Unknown gives "0.0". The byte cast guarantees exactly two digits.
        /// </summary>
        public static string VersionAsFText(FwVersionId ver)
        {
            var hex = ((byte)ver).ToString("X2");
            return $"{hex[0]}.{hex[1]}";
        }

        /// <summary>
        /// A value that trims to empty fails here. For example, "Project: ." becomes "" after
        /// TrimEnd, and Parse wraps the resulting ArgumentNullException.
        /// </summary>
        private VR_Response(string board, string project, string role, string stamp, string version, string tagId)
        {
            if (string.IsNullOrEmpty(board)) throw new ArgumentNullException(nameof(board));
            if (string.IsNullOrEmpty(project)) throw new ArgumentNullException(nameof(project));
            if (string.IsNullOrEmpty(role)) throw new ArgumentNullException(nameof(role));
            if (string.IsNullOrEmpty(stamp)) throw new ArgumentNullException(nameof(stamp));
            if (string.IsNullOrEmpty(version)) throw new ArgumentNullException(nameof(version));
            if (string.IsNullOrEmpty(tagId)) throw new ArgumentNullException(nameof(tagId));
            TargetModule = board;
            Project = project;
            Role = role;
            BuildTime = stamp;
            Version = version;
            TagId = tagId;
        }

        public string BuildTime { get; }
        public string Project { get; }
        public string Role { get; }
        public string Version { get; }
        public string TagId { get; }
        public string TargetModule { get; }
    }
}

/*
 * Describes AT commands by mnemonic, group, modes and receive timeout, and turns command text into
 * those descriptions. Parse hands text to ParseMnemonic and looks the mnemonic up in
 * AtStaticLibrary.Items. For configuration parameters it builds a fresh AtConfigParameter that
 * carries the parsed value or the library default. GetPackLength reads byte lengths from the same
 * library, and VR is the only supervised mnemonic it answers.
 */
using System;
using System.Globalization;

namespace Sellezo.SerialStarSdk
{
    public abstract class AtCommand : IAtCommand
    {
        public int RxTimeout { get; }
        public GroupName Group { get; }
        public string Mnemonic { get; }
        public AvailableModes Modes { get; }

        /// <summary>
        /// Example: " atid12\r\n" is trimmed and upper-cased to "ATID12", loses "AT" to leave
        /// "ID12", and returns "ID" with paramValue 12. If fewer than two characters remain after
        /// the prefix, Substring throws.
        /// </summary>
        public static string ParseMnemonic(string text, out int? paramValue)
        {
            char[] trim = { ' ', '\r', '\n' };

            if (string.IsNullOrEmpty(text))
                throw new ArgumentNullException("text");

            // upper case and remove CR, LF and so on leading and trailing spaces
            text = text.Trim(trim).ToUpper();

            // remove AT lead
            if (text.StartsWith("AT"))
                text = text.Substring("AT".Length);

            // get pure mnemonic
            var mnemonic = text.Substring(0, 2);
            paramValue = null;

            // whether text contain param value then parse it
            if (text.Length > 2)
            {
                // NumberStyles.None accepts digits only, so a sign, a space or a hex letter after
                // the mnemonic raises FormatException.
                paramValue = int.Parse(text.Substring(2, text.Length - 2), NumberStyles.None);
            }

            return mnemonic;
        }

        public static IAtCommand Parse(string text, out int? paramValue)
        {
            var mnemonic = AtCommand.ParseMnemonic(text, out paramValue);
            var typedAsConfigParameter = AtStaticLibrary.Items[mnemonic] as IAtConfigParameter;
            IAtCommand profiledAt = AtStaticLibrary.Items[mnemonic];

            // Only configuration parameters get a new object, so setting its ParamValue leaves the
            // library entry alone; any other mnemonic returns what the library indexer yields.
            if (typedAsConfigParameter != null)
            {
                if (paramValue != null)
                {
                    profiledAt = new AtConfigParameter(mnemonic, paramValue.Value);
                }
                else
                {
                    profiledAt = new AtConfigParameter(mnemonic);
                }
            }

            return profiledAt;
        }

        public static int GetPackLength(string mnemonic)
        {
            var retval = 0;

            // Supervised mnemonics are not looked up in the library here; VR returns the fixed
            // VR_PmResponse length of 9, and any other supervised mnemonic throws.
            if (AtStaticLibrary.IsSupervised(mnemonic))
            {
                if (mnemonic == "VR")
                {
                    retval = VR_PmResponse.STRUCT_LENGTH;
                }
                else
                {
                    throw new InvalidOperationException("PackLength for " + mnemonic + " is not available");
                }
            }
            else
            {
                retval = (AtStaticLibrary.Items[mnemonic] as IAtConfigParameter).PackLength;
            }

            return retval;
        }

        protected AtCommand(string mnemonic, GroupName group, AvailableModes modes, int rxTimeout)
        {
            if (string.IsNullOrEmpty(mnemonic))
                throw new ArgumentNullException("mnemonic");

            this.RxTimeout = rxTimeout;
            this.Mnemonic = mnemonic;
            this.Group = group;
            this.Modes = modes;
        }

        /// <summary>
        /// Every field is copied from the library entry found under the upper-cased mnemonic, so
        /// Mnemonic holds the entry's spelling rather than the argument's.
        /// </summary>
        protected AtCommand(string mnemonic)
        {
            var libraryEntry = AtStaticLibrary.Items[mnemonic.ToUpper()];

            this.RxTimeout = libraryEntry.RxTimeout;
            this.Mnemonic = libraryEntry.Mnemonic;
            this.Group = libraryEntry.Group;
            this.Modes = libraryEntry.Modes;
        }

        public override string ToString()
        {
            return Mnemonic;
        }
    }
}

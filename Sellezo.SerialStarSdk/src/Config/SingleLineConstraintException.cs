/*
 * Exception for a line mode requested on more than one line. The mode is kept both in the
 * formatted message and in LineMode.
 */
using System;

namespace Sellezo.SerialStarSdk.Config
{
    [Serializable]
    public class SingleLineConstraintException : SerialStarException
    {
        private const string ERR_MSG = "Unable to assign '{0}' mode for more than one line.";

        private readonly string _lineMode;

        public SingleLineConstraintException(string lineMode) : base(string.Format(ERR_MSG, lineMode))
        {
            _lineMode = lineMode;
        }

        public string LineMode => _lineMode;
    }
}

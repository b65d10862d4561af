/*
 * Dialog on the serial-port base form where the user picks one reset action, exposed as a short
 * code string. The constructor maps each code to its radio button, and ResetAction reads or sets
 * the checked button through that map.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    public partial class FormReset : FormSerialPortBase
    {
        /// <summary>
        /// Reset choice that sends "+++" to leave command mode instead of a supervised command.
        /// </summary>
        public const string RESET_EXIT_CM = "+++";

        private readonly ReadOnlyDictionary<string, RadioButton> _resetAction;

        public FormReset()
        {
            InitializeComponent();

            chk9600.Visible = true;

            var resetAction = new Dictionary<string, RadioButton>
            {
                ["DC"] = rbnDc,
                ["FR"] = rbnFr,
                ["RE"] = rbnRe,
                [RESET_EXIT_CM] = rbnExitCm
            };
            _resetAction = new ReadOnlyDictionary<string, RadioButton>(resetAction);
        }

        public string ResetAction
        {
            // Single throws unless exactly one button is checked; rbnDc starts checked.
            get => _resetAction.Single(x => x.Value.Checked).Key;
            // An unknown code throws KeyNotFoundException.
            set => _resetAction[value].Checked = true;
        }

        protected override void HideBaudRate()
        {
            // Panel and form shrink by the same amount, so the panel ends at the options table's
            // height.
            var deltaHeight = pnlLocal.Height - tlpOptions.Height;
            pnlLocal.Height -= deltaHeight;
            Height -= deltaHeight;
        }
    }
}

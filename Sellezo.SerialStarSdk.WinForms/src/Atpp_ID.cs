/*
 * Splits the integer ID parameter across two hexadecimal numeric boxes, a network byte and a
 * system word, and joins them again when the user edits either box. An explicit-layout struct
 * places a ushort at offset 0 and a byte at offset 2 over the int, so parts are read and written
 * without shifting. The change handlers of both boxes are detached while parameter values are
 * loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Source: AT param (ID) => Destination: ID composition presenter.
    /// </summary>
    public class Atpp_ID : AtParamPresenterBase<NumericUpDownEx[]>
    {
        /// <summary>
        /// These are the positions of the two boxes in the value-holder array, in the order the
        /// constructor builds it.
        /// </summary>
        private const int  NET_IDX = 0;
        private const int  SYS_IDX = 1;

        /// <summary>
        /// [StructLayout(LayoutKind.Explicit)] struct used as a union,
        /// it splits the int value into the SystemID word and the NetworkID byte.
        /// [FieldOffset...] attributes specify the offset from the base,
        /// of the corresponding field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct IntToModuleNetID
        {
            [FieldOffset(0)] public int  Value;
            [FieldOffset(0)] public ushort  SystemID;
            [FieldOffset(2)] public byte  NetworkID;
        }

        public Atpp_ID( Label lbl, NumericUpDownEx networkIdByte, NumericUpDownEx systemIdWord ) 
            : base( "ID", lbl, new [] { networkIdByte, systemIdWord } )
        {
            // The limits keep each part within its field: 1 to 254 fits the byte, and 1 to 65534
            // fits the word.
            networkIdByte.Minimum = 1;
            networkIdByte.Maximum = 254;
            networkIdByte.Hexadecimal = true;

            systemIdWord.Minimum = 1;
            systemIdWord.Maximum = 65534;
            systemIdWord.Hexadecimal = true;

            foreach ( var nud in _valueHolder )
            {
                nud.ResetText();
            }
        }

        protected override void UpdateControlValue( bool enabled, int value )
        {
            foreach ( var nud in _valueHolder )
            {
                nud.ValueChanged -= ValueHolder_ValueChanged;                
            }
            if ( enabled )
            {
                // On little-endian hardware, value 0x00051234 gives SystemID 0x1234 from the low
                // two bytes and NetworkID 0x05 from byte 2. Byte 3 is not shown.
                var id = new IntToModuleNetID { Value = value };
                _valueHolder[NET_IDX].Value = id.NetworkID;
                _valueHolder[SYS_IDX].Value = id.SystemID;

                foreach ( var nud in _valueHolder )
                {
                    // A box left blank by an earlier ResetText gets its text back, so the loaded
                    // value is visible.
                    if ( nud.Text.Length == 0 )
                        nud.RestoreNudText();
                }

            }
            else
            {
                foreach ( var nud in _valueHolder )
                {
                    nud.ResetText();
                }
            }
            foreach ( var nud in _valueHolder )
            {
                nud.ValueChanged += ValueHolder_ValueChanged;
                nud.Enabled = enabled;
            }
        }

        private void ValueHolder_ValueChanged( object sender, EventArgs e )
        {
            // The struct starts zeroed, so byte 3 of the result is always 0. On little-endian
            // hardware, network 0x05 and system 0x1234 give 0x00051234. The casts rely on the box
            // limits set in the constructor.
            var id = new IntToModuleNetID { NetworkID = ( byte ) _valueHolder[NET_IDX].Value
                                          , SystemID = ( ushort ) _valueHolder[SYS_IDX].Value };
            ControlValueChanged( id.Value );
        }

    } /// < class Atpp_ID / >
} /// < namespace / >

using System.Drawing;
using System.Windows.Forms;

namespace Sellezo.SerialStarSdk.WinForms
{
    /// <summary>
    /// Item of ComboBoxKnobbly: Key is stored as the value, Value is shown as the text.
    /// </summary>
    public class KnobblyItem
    {
        public KnobblyItem( int key, string value, bool inRange )
        {
            Key = key;
            Value = value;
            InRange = inRange;
        }

        public int      Key     { get; }
        public string   Value   { get; }
        public bool     InRange { get; }

    } /// < class KnobblyItem / >

    /// <summary>
    /// Owner drawn ComboBox of KnobblyItem: items out of range are drawn grey, and picking one
    /// brings back the last item in range without raising SelectedIndexChanged.
    /// </summary>
    public class ComboBoxKnobbly : ComboBox
    {
        private int     _lastInRange = -1;
        private bool    _reverting;

        protected override void OnSelectedIndexChanged( System.EventArgs e )
        {
            if ( _reverting )
                return;
            if ( SelectedItem is KnobblyItem item && !item.InRange )
            {
                _reverting = true;
                SelectedIndex = _lastInRange;
                _reverting = false;
                return;
            }
            _lastInRange = SelectedIndex;
            base.OnSelectedIndexChanged( e );
        }

        protected override void OnDrawItem( DrawItemEventArgs e )
        {
            e.DrawBackground();
            if ( e.Index > -1 )
            {
                var item = Items[e.Index] as KnobblyItem;
                var color = item == null || item.InRange ? e.ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText( e.Graphics, GetItemText( Items[e.Index] ), e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter );
            }
            e.DrawFocusRectangle();
            base.OnDrawItem( e );
        }

    } /// < class ComboBoxKnobbly / >
} /// < namespace / >

/*
 * Computes the layout rectangles for drawing a 36-pin chip with each pin's number, arrow and
 * label. Text sizes are measured once from sample strings. Scale then lays out four quarters,
 * centered in the client area: a tall left quarter, two short bottom quarters and a tall right
 * quarter. Each pin number maps to a side by fixed ranges (1-13 left, 14-18 and 19-23 bottom,
 * 24-36 right), and each getter offsets from its quarter's first-number or first-label point. Pin
 * numbers outside 1 to 36 throw.
 */
namespace Sellezo.SerialStarSdk.WinForms
{
    using System.Drawing;

    /// <summary>
    /// This is the side of the chip a pin falls on. Unknown is only GetSide's starting value,
    /// because GetSide throws instead of returning it.
    /// </summary>
    internal enum ChipSide
    {
        Unknown = 0,
        Left = 1,
        BottomLeft = 2,
        BottomRight = 3,
        Right = 4,
    }

    /// <summary>
    /// Internal helper class for pinout drawing.
    /// Partitioned in four quarters, every quarter contains the pins of one external side.
    /// </summary>
    internal class Label36Resizer
    {
        /// <summary>
        /// Scale is a mutable struct held in a field, so Recalc updates this instance's copy in
        /// place.
        /// </summary>
        private Scale            _sc;

        internal Label36Resizer( Graphics g, Font font, SizeF clientArea )
        {
            // Both sample strings are measured with the same top-aligned, centered format. "76"
            // sets the size of every number cell, and the label sample sets the size of every
            // label cell.
            using var  format = new StringFormat( StringFormatFlags.NoClip );
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Center;
            _sc.NSZ = g.MeasureString( "76", font, clientArea, format );
            _sc.LSZ = g.MeasureString( "Wakeup input Falling Edge", font, clientArea, format );
            // Recalc must run after NSZ and LSZ are set, because every quarter size is derived
            // from them.
            _sc.Recalc( clientArea );
        }

        internal RectangleF GetArrowRect( int pinNum )
        {
            var  rect = GetNumberRect( pinNum );

            float  xoffset = 0;
            float  yoffset = 0;
            // The arrow cell sits one number cell from the number, toward the chip body: right of
            // left-side numbers, above bottom numbers, and left of right-side numbers.
            switch ( GetSide( pinNum ) )
            {
                case ChipSide.Left:
                    xoffset = _sc.NSZ.Width;
                    break;
                case ChipSide.BottomLeft:
                case ChipSide.BottomRight:
                    yoffset = _sc.NSZ.Height * -1.0f;
                    break;
                case ChipSide.Right:
                    xoffset = _sc.NSZ.Width * -1.0f;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException( "item.PinNum" );
            }
            rect.Offset( xoffset, yoffset );
            return rect;
        }

        internal RectangleF GetNumberRect( int pinNum )
        {
            float  x;
            float  y;
            int  rowOffs = 0;
            int  colOffs = 0;
            switch ( GetSide( pinNum ) )
            {
                case ChipSide.Left:
                    // Left pins run top to bottom: pin 1 is row 0 and pin 13 is row 12. Each row
                    // sits NSZ height plus ROWSP lower.
                    rowOffs = pinNum - 0x01;
                    x = _sc.LQ_FN.X;
                    y = _sc.LQ_FN.Y + ( ( _sc.NSZ.Height + _sc.ROWSP ) * rowOffs );
                    break;
                case ChipSide.BottomLeft:
                    // Bottom-left pins 14 to 18 run left to right in columns 0 to 4 from MQ_FN.
                    colOffs = pinNum - Scale.LQ_AGE - 0x01;
                    x = _sc.MQ_FN.X + ( ( _sc.NSZ.Width + _sc.COLSP ) * colOffs );
                    y = _sc.MQ_FN.Y;
                    break;
                case ChipSide.BottomRight:
                    // Bottom-right pins 19 to 23 run left to right in columns 0 to 4 from NQ_FN.
                    colOffs = pinNum - Scale.MQ_AGE - 0x01;
                    x = _sc.NQ_FN.X + ( ( _sc.NSZ.Width + _sc.COLSP ) * colOffs );
                    y = _sc.NQ_FN.Y;
                    break;
                case ChipSide.Right:
                    // Right pins run bottom to top in rows counted down from the top: pin 36 is
                    // row 0 at RQ_FN and pin 24 is row 12. For pin 30, (30 - 36) * -1 = 6.
                    rowOffs = ( pinNum - Scale.RQ_AGE ) * -1;
                    x = _sc.RQ_FN.X;
                    y = _sc.RQ_FN.Y + ( ( _sc.NSZ.Height + _sc.ROWSP ) * rowOffs );
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException( "item.PinNum" );
            }
            return new RectangleF( x, y, _sc.NSZ.Width, _sc.NSZ.Height );
        }

        /// <summary>
        /// Gives the text anchor inside a number cell for the given alignment: left edge, right
        /// edge, or middle of the NSZ width.
        /// </summary>
        internal PointF GetNumberLocation( StringAlignment alignment, RectangleF rect )
        {
            var  point = new PointF( rect.X, rect.Y );
            switch ( alignment )
            {
                case StringAlignment.Near: return point;
                case StringAlignment.Far:
                    return new PointF( rect.X + _sc.NSZ.Width, rect.Y );
                case StringAlignment.Center:
                    return new PointF( rect.X + ( _sc.NSZ.Width / 2.0f ), rect.Y );
                default:
                    throw new System.ArgumentOutOfRangeException( "alignment" );
            }
        }

        internal RectangleF GetLabelRect( int pinNum )
        {
            float  x;
            float  y;
            int  rowOffs = 0;
            switch ( GetSide( pinNum ) )
            {
                case ChipSide.Left:
                    // Each quarter has a single label column, so bottom-side labels are stacked as
                    // rows too. Bottom-left runs from pin 14 at row 0; bottom-right runs reversed,
                    // with pin 23 at row 0 and pin 19 at row 4.
                    rowOffs = pinNum - 0x01;
                    x = _sc.LQ_FL.X;
                    y = _sc.LQ_FL.Y;
                    break;
                case ChipSide.BottomLeft:
                    rowOffs = pinNum - Scale.LQ_AGE - 0x01;
                    x = _sc.MQ_FL.X;
                    y = _sc.MQ_FL.Y;
                    break;
                case ChipSide.BottomRight:
                    rowOffs = ( pinNum - Scale.NQ_AGE ) * -1;
                    x = _sc.NQ_FL.X;
                    y = _sc.NQ_FL.Y;
                    break;
                case ChipSide.Right:
                    rowOffs = ( pinNum - Scale.RQ_AGE ) * -1;
                    x = _sc.RQ_FL.X;
                    y = _sc.RQ_FL.Y;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException( "item.PinNum" );
            }
            // Each label row is LSZ height plus ROWSP, and the rectangle is exactly one label
            // cell.
            y += ( _sc.LSZ.Height + _sc.ROWSP ) * rowOffs;
            return new RectangleF( x, y, _sc.LSZ.Width, _sc.LSZ.Height );
        }

        internal RectangleF GetInsideArea()
        {
            return _sc.INSIDER;
        }

        /// <summary>
        /// Each upper bound is inclusive: pin 13 is Left and pin 14 is BottomLeft. Pin 0 or 37
        /// throws.
        /// </summary>
        internal static ChipSide GetSide( int num )
        {
            ChipSide  side = ChipSide.Unknown;
            if ( 0x01 <= num && num <= Scale.LQ_AGE )
                side = ChipSide.Left;
            else if ( Scale.LQ_AGE < num && num <= Scale.MQ_AGE )
                side = ChipSide.BottomLeft;
            else if ( Scale.MQ_AGE < num && num <= Scale.NQ_AGE )
                side = ChipSide.BottomRight;
            else if ( Scale.NQ_AGE < num && num <= Scale.RQ_AGE )
                side = ChipSide.Right;
            else
                throw new System.ArgumentOutOfRangeException( "Label36Resizer.ChipSide" );
            return side;
        }

        /// <summary>
        /// True for the left and bottom-left sides, pins 1 to 18.
        /// </summary>
        internal static bool IsLeftSide( int pinNum )
        {
            var  side = GetSide( pinNum );
            return side == ChipSide.Left || side == ChipSide.BottomLeft;
        }

        internal struct Scale
        {
            /// <summary>
            /// These are the last pin numbers of each side, counter-clockwise from pin 1.
            /// </summary>
            internal const int LQ_AGE = 13;
            internal const int MQ_AGE = 18;
            internal const int NQ_AGE = 23;
            internal const int RQ_AGE = 36;

            private float  HPAD;
            private float  VPAD;

            /// <summary>
            /// Fixed gaps in drawing units: ROWSP between rows, COLSP between columns, and QSP
            /// between a label and its number column and between the tall and bottom quarters.
            /// </summary>
            internal float ROWSP { get { return 2.0f; } }
            internal float COLSP { get { return 2.0f; } }
            internal float QSP { get { return 20.0f; } }

            internal SizeF NSZ;
            internal SizeF LSZ;

            internal RectangleF LQ;
            internal RectangleF MQ;
            internal RectangleF NQ;
            internal RectangleF RQ;
            internal RectangleF INSIDER;

            internal PointF LQ_FL;
            internal PointF LQ_FN;
            internal PointF MQ_FL;
            internal PointF MQ_FN;
            internal PointF NQ_FL;
            internal PointF NQ_FN;
            internal PointF RQ_FL;
            internal PointF RQ_FN;

            internal float  V_QUARTER_WIDTH;
            internal float  H_QUARTER_WIDTH;
            internal float  V_QUARTER_HEIGHT;
            internal float  H_QUARTER_HEIGHT;

            internal void Recalc( SizeF clientArea )
            {
                // A tall quarter is label, gap and number wide, and 13 label rows high. A bottom
                // quarter adds five number columns with their gaps to that width, and is five
                // label rows high.
                V_QUARTER_WIDTH = LSZ.Width + QSP + NSZ.Width;
                H_QUARTER_WIDTH = V_QUARTER_WIDTH + COLSP + ( NSZ.Width * 5.0f + ( COLSP * 4.0f ) );
                V_QUARTER_HEIGHT = ( LSZ.Height * 13.0f ) + ( ROWSP * 12.0f );
                H_QUARTER_HEIGHT = ( LSZ.Height * 5.0f ) + ( ROWSP * 4.0f );

                // Example: with NSZ 20x15 and LSZ 150x15, the tall width is 190, the bottom width
                // is 190 + 2 + 108 = 300, and the total width is 602. The heights are 219 and 83,
                // for a total of 322. An 800x400 area gives HPAD 99 and VPAD 39; a smaller area
                // gives negative padding.
                float  totalWidth = ( ( H_QUARTER_WIDTH * 2.0f ) + COLSP );
                float  totalHeight = ( V_QUARTER_HEIGHT + QSP + H_QUARTER_HEIGHT );
                HPAD = ( clientArea.Width - totalWidth ) / 2.0f;
                VPAD = ( clientArea.Height - totalHeight )/ 2.0f;

                float  x = HPAD;
                float  y = VPAD;
                LQ = new RectangleF( x, y, V_QUARTER_WIDTH, V_QUARTER_HEIGHT );

                x = LQ.X;
                y = VPAD + LQ.Height + QSP;
                MQ = new RectangleF( x, y, H_QUARTER_WIDTH, H_QUARTER_HEIGHT );

                x = HPAD + MQ.Width + COLSP;
                y = MQ.Y;
                NQ = new RectangleF( x, y, H_QUARTER_WIDTH, H_QUARTER_HEIGHT );

                // RQ is placed so its right edge lines up with NQ's right edge.
                x = HPAD + MQ.Width + COLSP + NQ.Width - LQ.Width;
                y = LQ.Y;
                RQ = new RectangleF( x, y, V_QUARTER_WIDTH, V_QUARTER_HEIGHT );

                LQ_FL = new PointF( LQ.X, LQ.Y );
                // In the left quarter, labels start at its left edge and numbers come after a
                // label width plus QSP. The right side mirrors this: numbers start at RQ's left
                // edge and labels come after a number cell plus QSP.
                LQ_FN = new PointF( LQ.X + LSZ.Width + QSP, LQ.Y );
                MQ_FL = new PointF( MQ.X, MQ.Y );
                // Bottom-left numbers start one number column plus COLSP to the right of the left
                // quarter's number column. Bottom labels share the column positions of the side
                // labels above them.
                MQ_FN = new PointF( MQ.X + LSZ.Width + QSP + NSZ.Width + COLSP, MQ.Y );
                NQ_FL = new PointF( RQ.X + NSZ.Width + QSP, NQ.Y );
                NQ_FN = new PointF( NQ.X, NQ.Y );
                RQ_FL = new PointF( NQ_FL.X, RQ.Y );
                RQ_FN = new PointF( RQ.X, RQ.Y );

                // INSIDER covers exactly the ten bottom number cells and nine gaps across,
                // starting at the first bottom-left number. It is as tall as a tall quarter and
                // starts one ROWSP above it.
                float  insideW = ( NSZ.Width * ( 5.0f * 2.0f ) + COLSP * 9.0f );
                float  insideX = MQ_FN.X;
                float  insideY = LQ.Y - ROWSP;
                INSIDER = new RectangleF( insideX, insideY, insideW, V_QUARTER_HEIGHT );
            }
        } /// < struct Scale / >
    } /// < class Label36Resizer / >
} /// < namespace / >

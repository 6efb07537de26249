/*
 * Draws an HDMI-like receptacle outline on a GDI+ surface. The constructor stores the target,
 * bounds and colours, and DrawHdmiShape fills and then outlines the six-point polygon from
 * GetOutline, which XHdmiShape also uses for PDF output.
 */
using System.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// HDMI receptacle outline; the two left corners are cut off.
    /// </summary>
    public class HdmiShape
    {
        private readonly Graphics _graphics;
        private readonly Rectangle _rect;
        private readonly int _cornerRadius;
        private readonly int _penWidth;
        private readonly Color _penColor;
        private readonly Color _fillColor;

        public HdmiShape(Graphics graphics, Rectangle rect, int cornerRadius, int penWidth, Color penColor, Color fillColor)
        {
            _graphics = graphics;
            _rect = rect;
            _cornerRadius = cornerRadius;
            _penWidth = penWidth;
            _penColor = penColor;
            _fillColor = fillColor;
        }

        public void DrawHdmiShape()
        {
            PointF[] points = GetOutline(_rect, _cornerRadius);
            using (Brush brush = new SolidBrush(_fillColor))
            using (Pen pen = new Pen(_penColor, _penWidth))
            {
                // Filling first keeps the fill from covering the inner half of the outline.
                _graphics.FillPolygon(brush, points);
                _graphics.DrawPolygon(pen, points);
            }
        }

        /// <summary>
        /// Outline points, shared with XHdmiShape
        /// </summary>
        internal static PointF[] GetOutline(RectangleF rect, float cornerRadius)
        {
            // Corners are cut by straight diagonals, listed clockwise from the top edge: for rect
            // (0,0,100,40) and cornerRadius 10 the points are (10,0), (100,0), (100,40), (10,40),
            // (0,30), (0,10).
            return new[]
            {
                new PointF(rect.Left + cornerRadius, rect.Top),
                new PointF(rect.Right, rect.Top),
                new PointF(rect.Right, rect.Bottom),
                new PointF(rect.Left + cornerRadius, rect.Bottom),
                new PointF(rect.Left, rect.Bottom - cornerRadius),
                new PointF(rect.Left, rect.Top + cornerRadius),
            };
        }
    }
}

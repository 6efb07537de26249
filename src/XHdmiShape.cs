/*
 * Draws the same outline as HdmiShape on a PDFsharp surface. It reuses HdmiShape.GetOutline by
 * converting the XRect to a float RectangleF and each returned point back to an XPoint.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// HDMI receptacle outline drawn with PDFsharp.
    /// </summary>
    public class XHdmiShape
    {
        private readonly XGraphics _xGraphics;
        private readonly XRect _rect;
        private readonly int _cornerRadius;
        private readonly XPen _pen;
        private readonly XBrush _brush;

        public XHdmiShape(XGraphics xGraphics, XRect rect, int cornerRadius, XPen pen, XBrush brush)
        {
            _xGraphics = xGraphics;
            _rect = rect;
            _cornerRadius = cornerRadius;
            _pen = pen;
            _brush = brush;
        }

        public void DrawHdmiShape()
        {
            RectangleF rect = new RectangleF((float)_rect.X, (float)_rect.Y, (float)_rect.Width, (float)_rect.Height);
            XPoint[] points = Array.ConvertAll(HdmiShape.GetOutline(rect, _cornerRadius), p => new XPoint(p.X, p.Y));
            // One call fills with the brush and strokes with the pen; the coordinates have passed
            // through float precision.
            _xGraphics.DrawPolygon(_pen, _brush, points, XFillMode.Winding);
        }
    }
}

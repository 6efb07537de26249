/*
 * Draws one rectangular pin whose colours follow its Active flag. Screen drawing uses the
 * rectangle built by SetDimension and SetLocation, so both should run before DrawPin; PDF drawing
 * takes its rectangle per call and ignores that one. PenColor and FontColor choose the colours at
 * each draw, so changing Active needs no other update.
 */
using System.Drawing;
using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Rectangular connector pin.
    /// </summary>
    public class RectanglePin : IConnectorPin
    {
        /// <summary>
        /// Starts empty at (0,0) until the setters give it a size and position.
        /// </summary>
        private Rectangle _rect;

        public RectanglePin(int index)
        {
            // The label is one-based: index 18 shows "19".
            DisplayPinNr = (index + 1).ToString();
        }

        public string DisplayPinNr { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public PinGroup Group { get; set; }
        public int IndexInGroup { get; set; }
        public bool Active { get; set; }
        public Color ActiveColor { get; set; } = Color.Red;
        public Color InactiveColor { get; set; } = Color.DimGray;
        public Color ActiveFontColor { get; set; } = Color.Red;
        public Color InactiveFontColor { get; set; } = Color.Black;
        public float FontSize { get; set; } = 8;

        private Color PenColor => Active ? ActiveColor : InactiveColor;
        private Color FontColor => Active ? ActiveFontColor : InactiveFontColor;

        public void SetDimension(int width, int height)
        {
            _rect.Size = new Size(width, height);
        }

        public void SetLocation(int x, int y)
        {
            _rect.Location = new Point(x, y);
        }

        /// <summary>
        /// Draw the pin outline with its number centred inside
        /// </summary>
        public void DrawPin(Graphics graphics)
        {
            // GDI+ objects are created for each draw and disposed at its end; the outline is 2
            // pixels wide.
            using (Pen pen = new Pen(PenColor, 2))
            using (Font font = new Font(FontFamily.GenericSansSerif, FontSize))
            using (Brush brush = new SolidBrush(FontColor))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.DrawRectangle(pen, _rect);
                graphics.DrawString(DisplayPinNr, font, brush, _rect, format);
            }
        }

        public void DrawPdfPin(XGraphics xGraphics, XRect rect)
        {
            // Colours pass through their ARGB value, which keeps alpha.
            xGraphics.DrawRectangle(new XPen(XColor.FromArgb(PenColor.ToArgb())), rect);
            DrawPdfText(xGraphics, DisplayPinNr, rect);
        }

        /// <summary>
        /// Draw the pin name centred on rect moved by horPosition
        /// </summary>
        public void DrawPdfPinName(XGraphics xGraphics, XRect rect, int horPosition)
        {
            // rect is a copy, so the offset does not move the caller's rectangle; a horPosition of
            // -30 puts the name 30 points left of it.
            rect.Offset(horPosition, 0);
            DrawPdfText(xGraphics, Name, rect);
        }

        private void DrawPdfText(XGraphics xGraphics, string text, XRect rect)
        {
            XBrush brush = new XSolidBrush(XColor.FromArgb(FontColor.ToArgb()));
            xGraphics.DrawString(text, new XFont("Arial", FontSize), brush, rect, XStringFormats.Center);
        }
    }
}

/*
 * Describes one pin: its labels, port membership, active state with colours for each state, and
 * drawing on screen or to PDF.
 */
using System.Drawing;
using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Connector pin.
    /// </summary>
    public interface IConnectorPin
    {
        string DisplayPinNr { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        PinGroup Group { get; set; }
        int IndexInGroup { get; set; }
        bool Active { get; set; }
        Color ActiveColor { get; set; }
        Color InactiveColor { get; set; }
        Color ActiveFontColor { get; set; }
        Color InactiveFontColor { get; set; }
        float FontSize { get; set; }
        /// <summary>
        /// DrawPin takes no bounds, so its size and location come from these setters; the PDF
        /// methods take a rectangle per call.
        /// </summary>
        void SetDimension(int width, int height);
        void SetLocation(int x, int y);
        void DrawPin(Graphics graphics);
        void DrawPdfPin(XGraphics xGraphics, XRect rect);
        void DrawPdfPinName(XGraphics xGraphics, XRect rect, int horPosition);
    }
}

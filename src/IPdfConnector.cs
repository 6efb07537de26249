using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Connector that draws itself onto a PDF page.
    /// </summary>
    public interface IPdfConnector
    {
        void DrawPdfConnector(XGraphics xGraphics, XRect rect);
    }
}

/*
 * Builds a JalroTec connector with one DDC port and shows it in a window. When a path argument is
 * given, it first writes a one-page PDF of the connector to that path. Pins are put into the group
 * before SetPort, because SetPort only touches pins whose group is the port's group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYNOTEC.Controls.JalroTec;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

/// <summary>
/// Shows a JalroTec connector; with a file argument also writes its PDF page.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        JalroTec connector = new JalroTec { BoardName = "Demo board", Designator = "J1" };
        connector.Remarks = new[] { "HDMI input", "Port 0: DDC and hot plug" };
        PinGroup ddc = new PinGroup("DDC");
        connector.PinGroups.Add(ddc);
        connector.AssignPin(0, "1", "D2+", "TMDS data 2+", ddc, 3);
        connector.AssignPin(14, "15", "SCL", "DDC clock", ddc, 0);
        connector.AssignPin(15, "16", "SDA", "DDC data", ddc, 1);
        connector.AssignPin(18, "19", "HPD", ddc, 2);
        connector.SetPinDescription(18, "Hot plug detect");
        // 0b0101 sets bits 0 and 2 of port 0: SCL (index 0) and HPD (index 2) become active, while
        // SDA (index 1) and D2+ (index 3) become inactive.
        connector.SetPort(0, 0b0101);

        if (args.Length > 0)
        {
            GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            using (XGraphics xGraphics = XGraphics.FromPdfPage(page))
            {
                // The drawing area leaves a 40-point margin on every side of the page.
                connector.DrawPdfConnector(xGraphics, new XRect(40, 40, page.Width.Point - 80, page.Height.Point - 80));
            }

            document.Save(args[0]);
        }

        Form form = new Form { Text = "JalroTec", ClientSize = new Size(200, 420) };
        form.Controls.Add(connector);
        Application.Run(form);
    }
}

/*
 * Holds the pin array, port groups, labels and remarks that a connector control shares, and turns
 * an integer into pin states, either across all pins or per port. The PDF helpers lay text out in
 * 14-point rows below the connector. DrawPdfDescription records where its last row ends in
 * _pdfDescriptionBottom, and DrawPdfRemarks starts from that value, so the description must be
 * drawn first on each page.
 */
using System.Drawing;
using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Members shared by connector controls: pins, groups, names and panel.
    /// </summary>
    public class ConnectorCommon
    {
        /// <summary>
        /// Row height in PDF points for description and remark lines.
        /// </summary>
        private const double _pdfLineHeight = 14;

        /// <summary>
        /// Bottom of the last PDF description; the remarks start below it
        /// </summary>
        private double _pdfDescriptionBottom;

        public ConnectorCommon(int pinCount, string connectorName, string boardName)
        {
            // The array starts with pinCount null entries; the pin-setting methods dereference
            // them, so each slot must hold a pin before they are called.
            Pins = new IConnectorPin[pinCount];
            ConnectorName = connectorName;
            BoardName = boardName;
        }

        public IConnectorPin[] Pins { get; }
        public PinGroupCollection PinGroups { get; } = new PinGroupCollection();
        public string ConnectorName { get; set; }
        public string BoardName { get; set; }
        public string Designator { get; set; } = string.Empty;
        public string[] Remarks { get; set; } = new string[0];

        /// <summary>
        /// pinIndex is a zero-based index into Pins, while displayPinNr is only the label, e.g.
        /// index 14 shown as "15".
        /// </summary>
        public void AssignPin(int pinIndex, string displayPinNr, string pinName, string pinDescription, PinGroup group, int indexInGroup)
        {
            IConnectorPin pin = Pins[pinIndex];
            pin.DisplayPinNr = displayPinNr;
            pin.Name = pinName;
            pin.Description = pinDescription;
            pin.Group = group;
            pin.IndexInGroup = indexInGroup;
        }

        public void SetPinDescription(int pinIndex, string pinDescription)
        {
            Pins[pinIndex].Description = pinDescription;
        }

        public void SetPinColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            Pins[pinIndex].ActiveColor = activeColor;
            Pins[pinIndex].InactiveColor = inactiveColor;
        }

        public void SetPinFontColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            Pins[pinIndex].ActiveFontColor = activeColor;
            Pins[pinIndex].InactiveFontColor = inactiveColor;
        }

        /// <summary>
        /// Bit i of pinValue makes pin i active
        /// </summary>
        public void SetPinsValue(int pinValue)
        {
            // Every pin is written, so a zero bit clears a pin: 0b10 leaves only pin 1 active.
            for (int i = 0; i < Pins.Length; i++)
            {
                Pins[i].Active = IsBitSet(pinValue, i);
            }
        }

        /// <summary>
        /// Bit IndexInGroup of value sets each pin of group PinGroups[port]
        /// </summary>
        public void SetPort(int port, int value)
        {
            // Collection indexing throws for a port outside 0..Count-1; pins of other groups keep
            // their state.
            PinGroup group = PinGroups[port];
            foreach (IConnectorPin pin in Pins)
            {
                if (pin.Group == group)
                {
                    pin.Active = IsBitSet(value, pin.IndexInGroup);
                }
            }
        }

        private static bool IsBitSet(int value, int bit)
        {
            // Example: for value 5 (0b101), bit 2 gives (5 >> 2) & 1 = 1, so true; bit 1 gives 0.
            return ((value >> bit) & 1) != 0;
        }

        public void DrawConnectorPanel(Graphics graphics, ref Rectangle rect)
        {
            graphics.FillRectangle(Brushes.Silver, rect);
        }

        public void DrawPdfConnectorPanel(XGraphics xGraphics, ref XRect rect)
        {
            xGraphics.DrawRectangle(XBrushes.Silver, rect);
        }

        /// <summary>
        /// Connector name, board name and designator centred under connRect
        /// </summary>
        public void DrawPdfDescription(XGraphics xGraphics, XRect connRect)
        {
            // Y is advanced before each draw, so the first row sits one row below connRect: with
            // Bottom 100 the rows start at 114, 128 and 142, and _pdfDescriptionBottom becomes
            // 156.
            XRect line = new XRect(connRect.Left, connRect.Bottom, connRect.Width, _pdfLineHeight);
            foreach (string text in new[] { ConnectorName, BoardName, Designator })
            {
                line.Y += _pdfLineHeight;
                DrawPdfText(xGraphics, text, line, XStringFormats.Center);
            }

            _pdfDescriptionBottom = line.Bottom;
        }

        /// <summary>
        /// One remark a row, left-aligned below the description
        /// </summary>
        public void DrawPdfRemarks(XGraphics xGraphics, XRect pageArea)
        {
            // Y is again advanced before drawing, which leaves one empty row under the
            // description; line is a struct copy, so moving it changes nothing else.
            XRect line = new XRect(pageArea.Left, _pdfDescriptionBottom, pageArea.Width, _pdfLineHeight);
            foreach (string remark in Remarks)
            {
                line.Y += _pdfLineHeight;
                DrawPdfText(xGraphics, remark, line, XStringFormats.CenterLeft);
            }
        }

        /// <summary>
        /// Draws in black 10-point Arial, placed within rect by format.
        /// </summary>
        private static void DrawPdfText(XGraphics xGraphics, string text, XRect rect, XStringFormat format)
        {
            xGraphics.DrawString(text, new XFont("Arial", 10), XBrushes.Black, rect, format);
        }
    }
}

/*
 * Exercises the control through its output. Screen tests render it to bitmaps and check pixel
 * colours at fixed coordinates, and the pin test reads Active and Description after bit
 * operations. The PDF test searches uncompressed page text, and the toolbox test runs registration
 * against in-memory fakes. The pixel coordinates hold only for the 140 by 390 layout from
 * NewConnector.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using CYNOTEC.Controls.JalroTec;
using Microsoft.VisualStudio.Shell;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using Xunit;

public class JalroTecTests
{
    private static JalroTec NewConnector()
    {
        // Mono scales the control by its font; the tests lay it out at its designed size.
        return new JalroTec { MinimumSize = new Size(140, 390), Size = new Size(140, 390) };
    }

    /// <summary>
    /// Each call returns a new bitmap, so a test can keep one per state and compare them.
    /// </summary>
    private static Bitmap Paint(JalroTec connector)
    {
        Bitmap bitmap = new Bitmap(connector.Width, connector.Height);
        connector.DrawToBitmap(bitmap, new Rectangle(Point.Empty, connector.Size));
        return bitmap;
    }

    private static bool HasColor(Bitmap bitmap, Color color, int x, int y)
    {
        // ARGB values are compared because Color equality also compares names, and a colour from
        // GetPixel is unnamed, so it does not equal Color.Red.
        return bitmap.GetPixel(x, y).ToArgb() == color.ToArgb();
    }

    [Fact]
    public void PaintDrawsPanelOutlineAndZigzagPinsInStateColours()
    {
        JalroTec connector = NewConnector();
        // Only pin index 1 is active; DimGray and Red are RectanglePin's default inactive and
        // active colours.
        connector.SetPinsValue(0b10);
        Bitmap bitmap = Paint(connector);

        Assert.True(HasColor(bitmap, Color.Silver, 5, 5));
        Assert.True(HasColor(bitmap, Color.Silver, 17, 17));
        Assert.True(HasColor(bitmap, Color.Blue, 60, 15));
        Assert.True(HasColor(bitmap, Color.Blue, 15, 200));
        Assert.True(HasColor(bitmap, Color.MintCream, 30, 200));
        Assert.True(HasColor(bitmap, Color.DimGray, 73, 62));
        Assert.True(HasColor(bitmap, Color.Red, 44, 77));

        // Resized after the first paint, the pins follow the new connector area.
        connector.Size = new Size(200, 390);
        bitmap = Paint(connector);
        // Widening by 60 pixels moves the probed pin 30 pixels right, from x 73 to 103, and its
        // old spot now shows MintCream.
        Assert.True(HasColor(bitmap, Color.DimGray, 103, 62));
        Assert.True(HasColor(bitmap, Color.MintCream, 73, 62));
    }

    [Fact]
    public void AssignedPinsFollowTheirPortAndOtherGroupsKeepTheirState()
    {
        JalroTec connector = new JalroTec();
        PinGroup ddc = new PinGroup("DDC");
        PinGroup other = new PinGroup("Other");
        connector.PinGroups.Add(ddc);
        connector.PinGroups.Add(other);
        connector.AssignPin(14, "15", "SCL", "DDC clock", ddc, 0);
        connector.AssignPin(18, "19", "HPD", ddc, 2);
        connector.AssignPin(3, "4", "D1+", other, 0);
        connector.SetPinDescription(18, "Hot plug");
        // 8 | 16384 activates pins 3 and 14 before the port write.
        connector.SetPinsValue(1 << 3 | 1 << 14);

        // Port 0 is ddc, the first group added; 0b100 clears pin 14 (bit 0) and sets pin 18 (bit
        // 2), while pin 3 in the other group stays active.
        connector.SetPort(0, 0b100);

        Assert.False(connector.Pins[14].Active);
        Assert.True(connector.Pins[18].Active);
        Assert.True(connector.Pins[3].Active);
        Assert.False(connector.Pins[0].Active);
        Assert.Equal("Hot plug", connector.Pins[18].Description);
        Assert.Equal(string.Empty, connector.Pins[3].Description);
    }

    [Fact]
    public void PinColoursSetForEachStateAreThePaintedOnes()
    {
        JalroTec connector = NewConnector();
        connector.SetPinColors(0, Color.Lime, Color.Navy);
        connector.SetPinFontColors(0, Color.Yellow, Color.Fuchsia);
        // A larger pin number gives ContainsColor more font-coloured pixels to find.
        connector.Pins[0].FontSize = 14;
        Bitmap inactive = Paint(connector);
        // Bit 0 activates pin 0, the pin coloured above.
        connector.SetPinsValue(1);
        Bitmap active = Paint(connector);

        Assert.True(HasColor(inactive, Color.Navy, 73, 62));
        Assert.True(HasColor(active, Color.Lime, 73, 62));
        Assert.True(ContainsColor(inactive, Color.Fuchsia));
        Assert.True(ContainsColor(active, Color.Yellow));
    }

    private static bool ContainsColor(Bitmap bitmap, Color color)
    {
        // Scans x 73 to 90 and y 51 to 72 around pin 0's probe point (73, 62).
        for (int x = 73; x < 91; x++)
        {
            for (int y = 51; y < 73; y++)
            {
                if (HasColor(bitmap, color, x, y))
                {
                    return true;
                }
            }
        }

        return false;
    }

    [Fact]
    public void PdfPageHoldsNamesPinsAndRemarks()
    {
        GlobalFontSettings.FontResolver = new FailsafeFontResolver();
        // WinAnsi encoding together with uncompressed content streams leaves each string as a
        // readable (text) literal in the saved bytes.
        GlobalFontSettings.DefaultFontEncoding = PdfFontEncoding.WinAnsi;
        JalroTec connector = new JalroTec { BoardName = "Main board", Designator = "J7" };
        connector.Remarks = new[] { "First remark", "Second remark" };
        // The group is null and the index in group is 0; pin 14 gets the label A15.
        connector.AssignPin(14, "A15", "SCL", null, 0);
        PdfDocument document = new PdfDocument();
        document.Options.CompressContentStreams = false;
        PdfPage page = document.AddPage();
        using (XGraphics xGraphics = XGraphics.FromPdfPage(page))
        {
            connector.DrawPdfConnector(xGraphics, new XRect(40, 40, 500, 700));
        }

        MemoryStream stream = new MemoryStream();
        document.Save(stream);
        string pdf = Encoding.ASCII.GetString(stream.ToArray());

        // "HDMI connector" and "19" are not set by the test, so the control must supply them as
        // defaults.
        foreach (string text in new[] { "HDMI connector", "Main board", "J7", "A15", "SCL", "19", "First remark", "Second remark" })
        {
            Assert.Contains("(" + text + ")", pdf);
        }
    }

    [Fact]
    public void ToolboxAttributeRegistersAndUnregistersTheAssembly()
    {
        // Reads the attribute from JalroTec itself, so the test checks the arguments it is
        // declared with.
        ProvideToolboxControlAttribute attribute = (ProvideToolboxControlAttribute)Attribute.GetCustomAttribute(typeof(JalroTec), typeof(RegistrationAttribute));
        RecordingContext context = new RecordingContext();
        string keyName = @"ToolboxControlsInstaller\" + typeof(JalroTec).Assembly.FullName;

        attribute.Register(context);
        Assert.Equal("CYNOTEC", context.Keys[keyName][string.Empty]);
        Assert.Equal(context.CodeBase, context.Keys[keyName]["Codebase"]);
        // A missing WPFControls value means the attribute was declared with isWpfControls false.
        Assert.False(context.Keys[keyName].ContainsKey("WPFControls"));

        attribute.Unregister(context);
        // Unregister built the same key name, so removing it leaves no keys.
        Assert.Empty(context.Keys);
    }

    /// <summary>
    /// Stores created keys as dictionaries of values; members the attribute must not use throw
    /// NotSupportedException, so any such call fails the test.
    /// </summary>
    private class RecordingContext : RegistrationAttribute.RegistrationContext
    {
        public Dictionary<string, Dictionary<string, object>> Keys { get; } = new Dictionary<string, Dictionary<string, object>>();
        public override string CodeBase => "file:///JalroTec.dll";
        public override Type ComponentType => typeof(JalroTec);

        public override RegistrationAttribute.Key CreateKey(string name)
        {
            // A repeated name replaces the earlier values with an empty set.
            Keys[name] = new Dictionary<string, object>();
            return new RecordingKey(Keys[name]);
        }

        public override void RemoveKey(string name)
        {
            Keys.Remove(name);
        }

        public override string ComponentPath => throw new NotSupportedException();
        public override string InprocServerPath => throw new NotSupportedException();
        public override TextWriter Log => throw new NotSupportedException();
        public override RegistrationMethod RegistrationMethod => throw new NotSupportedException();
        public override string RootFolder => throw new NotSupportedException();
        public override string EscapePath(string str) => throw new NotSupportedException();
        public override void RemoveKeyIfEmpty(string name) => throw new NotSupportedException();
        public override void RemoveValue(string keyname, string valuename) => throw new NotSupportedException();
    }

    private class RecordingKey : RegistrationAttribute.Key
    {
        private readonly Dictionary<string, object> _values;

        public RecordingKey(Dictionary<string, object> values)
        {
            _values = values;
        }

        public override void SetValue(string valueName, object value)
        {
            _values[valueName] = value;
        }

        /// <summary>
        /// There is nothing to flush, because SetValue already writes into the context's
        /// dictionary.
        /// </summary>
        public override void Close()
        {
        }

        public override RegistrationAttribute.Key CreateSubkey(string name) => throw new NotSupportedException();
    }
}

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
    private static Bitmap Paint(JalroTec connector)
    {
        Bitmap bitmap = new Bitmap(connector.Width, connector.Height);
        connector.DrawToBitmap(bitmap, new Rectangle(Point.Empty, connector.Size));
        return bitmap;
    }

    private static bool HasColor(Bitmap bitmap, Color color, int x, int y)
    {
        return bitmap.GetPixel(x, y).ToArgb() == color.ToArgb();
    }

    [Fact]
    public void PaintDrawsPanelOutlineAndZigzagPinsInStateColours()
    {
        JalroTec connector = new JalroTec { MinimumSize = new Size(140, 390), Size = new Size(140, 390) };
        connector.SetPinsValue(0b10);
        Bitmap bitmap = Paint(connector);

        Assert.True(HasColor(bitmap, Color.Silver, 5, 5));
        Assert.True(HasColor(bitmap, Color.Silver, 17, 17));
        Assert.True(HasColor(bitmap, Color.Blue, 60, 15));
        Assert.True(HasColor(bitmap, Color.Blue, 15, 200));
        Assert.True(HasColor(bitmap, Color.MintCream, 30, 200));
        Assert.True(HasColor(bitmap, Color.DimGray, 73, 62));
        Assert.True(HasColor(bitmap, Color.Red, 44, 77));
    }
}

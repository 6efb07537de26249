using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using PdfSharp.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// HDMI connector user control.
    /// </summary>
    [ProvideToolboxControl("CYNOTEC", false)]
    public class JalroTec : UserControl, IConnector, IPdfConnector
    {
        /// <summary>
        /// Pin boundary size - width + height
        /// </summary>
        const int _pinsWidth = 18;
        const int _pinsHeight = 22;

        private bool _locationInitialized = false;

        /// <summary>
        /// Connector pen width and outside connector panel corner radius
        /// </summary>
        int _connectorPenWidth = 2;
        /// <summary>
        /// This radius is shared by the screen and PDF shapes.
        /// </summary>
        int _cornerRadius = 30;
        /// <summary>
        /// Connector pins amount
        /// </summary>
        private readonly int _pinCount = 19;

        /// <summary>
        /// connector common members
        /// </summary>
        private ConnectorCommon _connectorCommon;

        /// <summary>
        /// Connector constructor
        /// </summary>
        public JalroTec()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //create connector common wich contain pins array
            _connectorCommon = new ConnectorCommon(_pinCount, "HDMI connector", "Slot panel");

            // The pins can only be filled after ConnectorCommon exists, since it owns the array.
            // Pin i is created with index i.
            InitPins();
        }

        /// <summary>
        /// Init pin array
        /// </summary>
        private void InitPins()
        {
            // Every slot is filled with a RectanglePin, because later drawing calls each pin
            // without a null check.
            for (int i = 0; i < _connectorCommon.Pins.Length; i++)
            {
                _connectorCommon.Pins[i] = new RectanglePin(i);
                _connectorCommon.Pins[i].SetDimension(_pinsWidth, _pinsHeight);
                _connectorCommon.Pins[i].FontSize = 8;
            }
        }

        #region 'UC API functions'

        /// <summary>
        /// Connector board name
        /// </summary>
        public string BoardName
        {
            get { return _connectorCommon.BoardName; }
            set { _connectorCommon.BoardName = value; }
        }

        /// <summary>
        /// Connector name
        /// </summary>
        public string ConnectorName
        {
            get { return _connectorCommon.ConnectorName; }
            set { _connectorCommon.ConnectorName = value; }
        }

        /// <summary>
        /// Designator
        /// </summary>
        public string Designator
        {
            get { return _connectorCommon.Designator; }
            set { _connectorCommon.Designator = value; }
        }

        /// <summary>
        /// Connector remarks text. Each text goes to a new row
        /// </summary>
        public string[] Remarks
        {
            get { return _connectorCommon.Remarks; }
            set { _connectorCommon.Remarks = value; }
        }

        /// <summary>
        /// Pin group collection
        /// </summary>
        public PinGroupCollection PinGroups => _connectorCommon.PinGroups;

        /// <summary>
        /// Connector Pins definitions
        /// </summary>
        public IConnectorPin[] Pins => _connectorCommon.Pins;

        /// <summary>
        /// Assign pin definition
        /// </summary>
        /// <param name="pinIndex">Pin index</param>
        /// <param name="displayPinNr">Displayed pin number</param>
        /// <param name="pinName">Pin name</param>
        /// <param name="pinDescription">Pin description</param>
        /// <param name="group">Pin group</param>
        /// <param name="indexInGroup">Pin index within group</param>
        public void AssignPin(int pinIndex, string displayPinNr, string pinName, string pinDescription, PinGroup group, int indexInGroup)
        {
            _connectorCommon.AssignPin(pinIndex, displayPinNr, pinName, pinDescription, group, indexInGroup);
        }

        /// <summary>
        /// Assign pin definition
        /// </summary>
        /// <param name="pinIndex">Pin index</param>
        /// <param name="displayPinNr">Displayed pin number</param>
        /// <param name="pinName">Pin name</param>
        /// <param name="group">Pin group</param>
        /// <param name="indexInGroup">Pin index within group</param>
        public void AssignPin(int pinIndex, string displayPinNr, string pinName, PinGroup group, int indexInGroup)
        {
            // A pin assigned without a description gets an empty string.
            _connectorCommon.AssignPin(pinIndex, displayPinNr, pinName, string.Empty, group, indexInGroup);
        }

        /// <summary>
        /// Set pins bit value
        /// </summary>
        /// <param name="pinValue">Pins bit value to be set/reset</param>
        public void SetPinsValue(int pinValue)
        {
            _connectorCommon.SetPinsValue(pinValue);
        }

        /// <summary>
        /// Set pin description
        /// </summary>
        /// <param name="pinIndex">Pin index</param>
        /// <param name="pinDescription">Pin description</param>
        public void SetPinDescription(int pinIndex, string pinDescription)
        {
            _connectorCommon.SetPinDescription(pinIndex, pinDescription);
        }

        /// <summary>
        /// Set pins colors for active/inactive state
        /// </summary>
        /// <param name="pinIndex">Pin number</param>
        /// <param name="activeColor">Pen color for Active state</param>
        /// <param name="inactiveColor">Pen color for Inactive state</param>
        public void SetPinColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            _connectorCommon.SetPinColors(pinIndex, activeColor, inactiveColor);
        }

        /// <summary>
        /// Set pins font colors for active/inactive state
        /// </summary>
        /// <param name="pinIndex">Pin number</param>
        /// <param name="activeColor">Font color for Active state</param>
        /// <param name="inactiveColor">Font color for Inactive state</param>
        public void SetPinFontColors(int pinIndex, Color activeColor, Color inactiveColor)
        {
            _connectorCommon.SetPinFontColors(pinIndex, activeColor, inactiveColor);
        }

        /// <summary>
        /// Showing digital port pins values
        /// </summary>
        /// <param name="port">Ports number startng from 0</param>
        /// <param name="value">8-bit port value</param>
        public void SetPort(int port, int value)
        {
            _connectorCommon.SetPort(port, value);
            // Only SetPort repaints here. Changes made through the other setters appear at the
            // next paint.
            Invalidate();
        }

        #endregion 'UC API functions'

        #region 'Paint connector components within control bounds'

        /// <summary>
        /// Draw connector
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Nothing is drawn while the control is narrower than 10.
            if (Width < 10)
            {
                return;
            }

            Rectangle ctrlRect = new Rectangle(0, 0, Width, Height);

            // The panel is drawn first, and the connector is drawn over it.
            DrawConnectorBase(e.Graphics, ref ctrlRect);
            DrawConnector(e.Graphics, ref ctrlRect);
        }

        /// <summary>
        /// Lay the pins out again at the next paint
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            _locationInitialized = false;
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Draw connector base
        /// </summary>
        /// <param name="graphics">Graphic object</param>
        /// <param name="rect">Base rectangle</param>
        private void DrawConnectorBase(Graphics graphics, ref Rectangle rect)
        {
            _connectorCommon.DrawConnectorPanel(graphics, ref rect);
        }

        /// <summary>
        /// Draw connector
        /// </summary>
        /// <param name="graphics">Graphics object</param>
        /// <param name="rect">Base rectangle</param>
        private void DrawConnector(Graphics graphics, ref Rectangle rect)
        {
            // Set the graphics quality to high
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The inset is 15 on the left and top but 18 on the right and bottom, because 33 is
            // taken from each size.
            int inset = 15; //between picture and panel
            Rectangle connRect = new Rectangle(inset, inset, rect.Width - (inset * 2 + 3), rect.Height - (inset * 2 + 3));

            // Positions must be set before the pins are drawn below.
            SetPinsLocation(ref connRect);

            DrawConnectorBounds(graphics, ref connRect);

            // The pins are drawn after the shape so they stay on top of it.
            foreach (IConnectorPin pin in _connectorCommon.Pins)
            {
                pin.DrawPin(graphics);
            }
        }

        /// <summary>
        /// Set pins location in  connector rectangle
        /// </summary>
        /// <param name="rect">Pin rectangle</param>
        private void SetPinsLocation(ref Rectangle rect)
        {
            // Pin positions come from the first paint after each size change; OnSizeChanged
            // clears this flag.
            if (_locationInitialized)
            {
                return;
            }

            // The layout pitch is one unit larger than the 18 x 22 pin size given in InitPins.
            // This leaves a small gap between neighbouring pins.
            int pinHeight = 23;
            int pinWidth = 19;

            // The columns sit either side of the centre, about ten units apart. For a 140-wide
            // control the area is 107 wide from x = 15, giving a left column at 44 and a right
            // column at 73.
            int columnGap = (int)Math.Ceiling(pinWidth / 2.0);
            int pinColumn2X = rect.Left + (rect.Width - columnGap) / 2 - pinWidth;
            int pinColumn1X = rect.Left + (rect.Width + columnGap) / 2;

            int rowGap = (int)Math.Ceiling(pinHeight / 4.0);
            // Vertical centring assumes ten rows of 23 with nine gaps of 6, which is 284. For a
            // 390-high control the area is 357 high, so the first pin is at 15 + (357 - 284) / 2 =
            // 51.
            int firstPinOffset = (rect.Height - (pinHeight * 10 + rowGap * 9)) / 2;
            int pinY = rect.Y + firstPinOffset;
            // Integer division truncates toward zero, so the step is 23 + (-17 / 2) = 15. Pins in
            // the same column are 30 apart, and the last pin starts at 51 + 18 * 15 = 321.
            int pinVerticalSpacing = pinHeight + (rowGap - pinHeight) / 2;

            // Even indices land in the right column and odd indices in the left, which gives ten
            // pins on the right and nine on the left.
            for (int i = 0; i < _pinCount; i++)
            {
                _connectorCommon.Pins[i].SetLocation(pinColumn1X, pinY);

                // Swapping the two X values after each pin makes the pins zigzag between the
                // columns.
                int tmpPinColumnX2 = pinColumn1X;
                pinColumn1X = pinColumn2X;
                pinColumn2X = tmpPinColumnX2;
                pinY += pinVerticalSpacing;
            }

            _locationInitialized = true;
        }

        /// <summary>
        /// Draw connector connector definition
        /// </summary>
        /// <param name="graphics">Graphics object</param>
        /// <param name="rect">Connector rectangle</param>
        private void DrawConnectorBounds(Graphics graphics, ref Rectangle rect)
        {
            HdmiShape shape = new HdmiShape(graphics, rect, _cornerRadius, _connectorPenWidth, Color.Blue, Color.MintCream);
            shape.DrawHdmiShape();
        }

        /// <summary>
        /// Draw Pdf connector
        /// </summary>
        /// <param name="xGraphics">Pdf graphics</param>
        /// <param name="rect">Current page drawing area</param>
        public void DrawPdfConnector(XGraphics xGraphics, XRect rect)
        {
            // This fixed size matches the control's MinimumSize of 140 x 390. It is centred
            // horizontally and placed 15 below the top of the page area.
            XRect xConnector = new XRect()
            { Width = 140, Height = 390 };
            xConnector.X = rect.Left + (rect.Width - xConnector.Width) / 2;
            xConnector.Y = rect.Top + 15;

            DrawPdfHdmiConnectorPanel(xGraphics, xConnector);

            XRect boundsRect = new XRect(xConnector.Location, xConnector.Size);
            // This shrinks the size by 15 on every side, giving 110 x 360, unlike the asymmetric
            // inset used on screen.
            boundsRect.Inflate(-15, -15);

            DrawPdfConnectorBounds(xGraphics, boundsRect);
            DrawPdfPins(xGraphics, boundsRect);

            // The description is placed relative to the connector, while the remarks use the whole
            // page area.
            DrawPdfDescription(xGraphics, xConnector);
            DrawPdfRemarks(xGraphics, rect);
        }

        /// <summary>
        /// Draw connector connector definition
        /// </summary>
        /// <param name="xGraphics">Pdf graphics</param>
        /// <param name="rect">Connector rectangle</param>
        private void DrawPdfConnectorBounds(XGraphics xGraphics, XRect rect)
        {
            XHdmiShape shape = new XHdmiShape(xGraphics, rect, _cornerRadius, XPens.Blue, XBrushes.MintCream);
            shape.DrawHdmiShape();
        }


        /// <summary>
        /// Creates small XRect to represent drawing position
        /// </summary>
        /// <param name="pt">Position point</param>
        private XRect GetSmallXRect(XPoint pt)
        {
            return new XRect(pt.X - 1, pt.Y - 1, 2, 2);
        }

        private void DrawPdfPins(XGraphics xGraphics, XRect boundsRect)
        {
            int pinNameHorPosition = 70;

            int pinHeight = 23;
            int pinWidth = 19;

            // For 110-wide bounds the columns start at Left + 31 and Left + 60.
            double columnGap = Math.Ceiling(pinWidth / 2.0);
            double pinColumn2X = boundsRect.Left + (boundsRect.Width - columnGap) / 2 - pinWidth;
            double pinColumn1X = boundsRect.Left + (boundsRect.Width + columnGap) / 2;

            // This uses height / 2 where the screen layout uses height / 4. For the 110 x 360
            // bounds the first pin is at (360 - 338) / 2 = 11 and the step is 23 + (12 - 23) / 2 =
            // 17.5.
            double rowGap = Math.Ceiling(pinHeight / 2.0);
            double firstPinOffset = (boundsRect.Height - (pinHeight * 10 + rowGap * 9)) / 2;
            double pinY = boundsRect.Y + firstPinOffset;
            double pinVerticalSpacing = pinHeight + (rowGap - pinHeight) / 2;

            // The pin rectangle is fixed at the same 18 x 22 as the on-screen pins. Only its
            // position changes in the loop.
            XRect rectPdf = new XRect(pinColumn1X, pinY, _pinsWidth, _pinsHeight);

            for (int i = 0; i < _pinCount; i++)
            {
                _connectorCommon.Pins[i].DrawPdfPin(xGraphics, rectPdf);
                _connectorCommon.Pins[i].DrawPdfPinName(xGraphics, rectPdf, pinNameHorPosition);

                double tmpPinColumnX2 = pinColumn1X;
                pinColumn1X = pinColumn2X;
                pinColumn2X = tmpPinColumnX2;
                pinY += pinVerticalSpacing;
                // The rectangle takes the new position only after the swap, so the next pin goes
                // in the other column.
                rectPdf.X = pinColumn1X;
                rectPdf.Y = pinY;
                // The name offset flips sign with each column swap, so right-column pins use +70
                // and left-column pins use -70.
                pinNameHorPosition = -pinNameHorPosition;
            }
        }

        private void DrawPdfHdmiConnectorPanel(XGraphics xGraphics, XRect connRect)
        {
            _connectorCommon.DrawPdfConnectorPanel(xGraphics, ref connRect);
        }

        private void DrawPdfDescription(XGraphics xGraphics, XRect connRect)
        {
            _connectorCommon.DrawPdfDescription(xGraphics, connRect);
        }

        private void DrawPdfRemarks(XGraphics xGraphics, XRect rect)
        {
            _connectorCommon.DrawPdfRemarks(xGraphics, rect);
        }

        #endregion 'Paint connector components within control bounds'

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            DoubleBuffered = true;
            MinimumSize = new Size(140, 390);
            Name = "JalroTec";
            Size = new Size(140, 390);

            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}

/*
 * Declares the settings and pin-state calls a connector control offers, matching the public
 * members of ConnectorCommon plus an AssignPin overload without a description.
 */
using System.Drawing;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Connector control API.
    /// </summary>
    public interface IConnector
    {
        string BoardName { get; set; }
        string ConnectorName { get; set; }
        string Designator { get; set; }
        string[] Remarks { get; set; }
        PinGroupCollection PinGroups { get; }
        IConnectorPin[] Pins { get; }
        void AssignPin(int pinIndex, string displayPinNr, string pinName, string pinDescription, PinGroup group, int indexInGroup);
        /// <summary>
        /// This overload takes no description argument; SetPinDescription can supply one
        /// separately.
        /// </summary>
        void AssignPin(int pinIndex, string displayPinNr, string pinName, PinGroup group, int indexInGroup);
        void SetPinsValue(int pinValue);
        void SetPinDescription(int pinIndex, string pinDescription);
        void SetPinColors(int pinIndex, Color activeColor, Color inactiveColor);
        void SetPinFontColors(int pinIndex, Color activeColor, Color inactiveColor);
        void SetPort(int port, int value);
    }
}

using System.Collections.ObjectModel;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Ordered pin groups; a group's index is its port number.
    /// </summary>
    public class PinGroupCollection : Collection<PinGroup>
    {
    }
}

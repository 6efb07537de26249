namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Named group of pins (a digital port).
    /// </summary>
    public class PinGroup
    {
        public PinGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Communication.Zensania
{
    /// <summary>
    /// The unit a message is for: its bus address, its type, and the channel within it.
    /// </summary>
    public class Destination
    {
        public Destination(int address, UnitType type, ControlChannel channel = ControlChannel.Unit)
        {
            this.Address = address;
            this.Type = type;
            this.Channel = channel;
        }

        public Destination(Destination d) : this(d.Address, d.Type, d.Channel)
        {
        }

        public int Address { get; }
        public UnitType Type { get; }
        public ControlChannel Channel { get; set; }
    }

    public enum UnitType
    {
        Node4,
        Node12,
        Amp120,
        Amp250,
        Amp500,
    }

    /// <summary>
    /// 0 addresses the unit as a whole; channels are numbered from 1.
    /// </summary>
    public enum ControlChannel : byte
    {
        Unit = 0,
        Channel1 = 1,
        Channel2 = 2,
        Channel3 = 3,
        Channel4 = 4,
    }
}

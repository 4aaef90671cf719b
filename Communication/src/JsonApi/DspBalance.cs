using Newtonsoft.Json.Linq;

namespace Communication.JsonApi
{
    /// <summary>
    /// We don't have something that is a true balance method
    /// Instead it is a pseudo-balance that reduces one channel
    /// relative to 0 dB.
    /// </summary>
    public class DspBalance : JsonRequest
    {
        readonly Balance b;
        readonly int volume;
        public DspBalance(Destination d, double balance) : base(d)
        {
            // The reference volume is 0 dB in device format, so one channel stays at full scale
            // and the other is scaled down from it.
            b = new Balance(balance, DspUtils.FromdBToDspFormat(0));
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspBalance;

        /// <summary>
        /// Both channel values are already whole numbers, so the int casts lose nothing.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Left = (int)b.Left,
                Right = (int)b.Right,
            };
        }

        class Payload
        {
            public int Left { get; set; }
            public int Right { get; set; }
        }
    }
}

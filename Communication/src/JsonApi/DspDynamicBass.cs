namespace Communication.JsonApi
{
    public class DspDynamicBass : JsonRequest
    {
        /// <summary>
        /// Level is a positive dB amount. It is negated only when the payload is built.
        /// </summary>
        public DspDynamicBass(Destination d, double level) : base(d)
        {
            Level = level;
        }

        /// <summary>
        /// Versions after 1.1 this is expected in dB.
        /// The user is expected
        /// to pass in +dB and we will deal with the
        /// -dB required by the API.
        /// </summary>
        public double Level { get; private set; }

        protected override JsonCommandType CommandType => JsonCommandType.DspDynamicBass;

        protected override object GetPayload()
        {
            // For example, Level 6 is sent as the device-format value for -6 dB.
            return new Payload
            {
                Level = DspUtils.FromdBToDspFormat(Level * -1),
            };
        }

        class Payload
        {
            public int Level { get; set; }
        }
    }
}

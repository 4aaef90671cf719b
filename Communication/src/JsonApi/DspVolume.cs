/*
 * Sends a volume given in dB, converted to the DSP fixed-point gain by DspUtils, together with a
 * fixed channel name and slew value.
 */
using Newtonsoft.Json.Linq;

namespace Communication.JsonApi
{
    public class DspVolume : JsonRequest
    {
        private double volume;

        public DspVolume(Destination d, double volume) : base(d)
        {
            this.volume = volume;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspVolume;

        public double Volume => volume;

        protected override object GetPayload()
        {
            // The channel is always "left" and Slew is always 2048. A volume of -6 dB goes out as
            // the fixed-point form of about 0.501.
            return new Payload
            {
                Channel = "left",
                Volume = DspUtils.FromdBToDspFormat(this.volume),
                Slew = 2048
            };
        }

        class Payload
        {
            public string Channel { get; set; }
            public int Volume { get; set; }
            public int Slew { get; set; }
        }
    }
}

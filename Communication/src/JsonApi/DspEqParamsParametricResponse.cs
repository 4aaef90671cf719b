/*
 * Holds one parametric EQ band's settings as reported by the device, with the band number
 * converted from 1-based to 0-based. It can rebuild the outgoing payload format.
 */
using System;

namespace Communication.JsonApi
{
    public class DspEqParamsParametricResponse : JsonResponse
    {
        byte band;
        double freq;
        double gain;
        double q;

        public DspEqParamsParametricResponse(Destination d, byte band, double freq, double gain, double q) : base(d)
        {
            // Device band 1 becomes 0, while a reported 0 wraps to 255 through the byte cast.
            this.band = (byte)(band - 1);
            this.freq = freq;
            this.gain = gain;
            this.q = q;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEqParamsParametric;

        public byte Band => band;
        public double Frequency => freq;
        public double Gain => gain;
        public double Q => q;

        /// <summary>
        /// Adds the one back and applies the same truncation and rounding as DspEqParamsParametric.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Band = (byte)(band + 1),
                Hz = (int)freq,
                Db = Math.Round(gain, 1),
                Q = Math.Round(q, 3)
            };
        }

        public class Payload
        {
            public byte Band { get; set; }
            public int Hz { get; set; }
            public double Db { get; set; }
            public double Q { get; set; }
        }
    }
}

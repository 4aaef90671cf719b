/*
 * Holds an EQ band's frequency, gain and Q from the device under the DspEqParams command. The band
 * is stored 0-based, while the device numbers bands from 1.
 */
using System;

namespace Communication.JsonApi
{
    public class DspEqParamsResponse : JsonResponse
    {
        byte band;
        double freq;
        double gain;
        double q;

        public DspEqParamsResponse(Destination d, byte band, double freq, double gain, double q) : base(d)
        {
            // Subtracting one maps device band 1 to index 0; a band of 0 would wrap to 255.
            this.band = (byte)(band - 1);
            this.freq = freq;
            this.gain = gain;
            this.q = q;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEqParams;

        public byte Band => band;
        public double Frequency => freq;
        public double Gain => gain;
        public double Q => q;

        /// <summary>
        /// Reverses the shift and applies the same Hz truncation and rounding as DspEqParams, so
        /// fractional values from the device do not survive a round trip.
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

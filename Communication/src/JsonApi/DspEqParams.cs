/*
 * Sends an EQ band as its raw frequency, gain and Q instead of computed coefficients. DspEqParams
 * and DspEqParamsParametric share the same code apart from the command.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Communication.JsonApi
{
    public class DspEqParams : JsonRequest
    {
        byte band;
        double freq;
        double gain;
        double q;

        public DspEqParams(Destination d, byte band, double freq, double gain, double q) : base(d)
        {
            this.band = band;
            this.freq = freq;
            this.gain = gain;
            this.q = q;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEqParams;

        protected override object GetPayload()
        {
            // Band is sent 1-based and frequency is truncated, so 1000.9 Hz becomes 1000. Gain is
            // rounded to one decimal and Q to three. Math.Round defaults to round-half-even, so
            // 2.25 dB goes out as 2.2.
            return new Payload
            {
                Band = (byte)(band + 1),
                Hz = (int)freq,
                Db = Math.Round(gain, 1),
                Q = Math.Round(q, 3)
            };
        }

        class Payload
        {
            public byte Band { get; set; }
            public int Hz { get; set; }
            public double Db { get; set; }
            public double Q { get; set; }
        }
    }
    /// <summary>
    /// Same payload as DspEqParams, sent under DspEqParamsParametric.
    /// </summary>
    public class DspEqParamsParametric : JsonRequest
    {
        byte band;
        double freq;
        double gain;
        double q;

        public DspEqParamsParametric(Destination d, byte band, double freq, double gain, double q) : base(d)
        {
            this.band = band;
            this.freq = freq;
            this.gain = gain;
            this.q = q;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEqParamsParametric;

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

        class Payload
        {
            public byte Band { get; set; }
            public int Hz { get; set; }
            public double Db { get; set; }
            public double Q { get; set; }
        }
    }
}

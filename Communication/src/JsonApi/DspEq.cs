/*
 * Builds one EQ band as biquad coefficients for the device. The type string picks a low shelf,
 * high shelf or peaking filter computed at 48 kHz. The five resulting coefficients are kept as
 * doubles until GetPayload turns them into fixed-point integers. DspEqBand and DspEqBandParametric
 * run the same code and differ only in the command they send.
 */
using Newtonsoft.Json.Linq;
using System;
using Communication.Audio;

namespace Communication.JsonApi
{
    public class DspEqBand : JsonRequest
    {
        byte band;
        double b0;
        double b1;
        double b2;
        double a1;
        double a2;
        BiQuadFilter bq;

        /// <summary>
        /// The coefficients depend on this sample rate.
        /// </summary>
        const int sampleRate = 48000;

        public DspEqBand(Destination d, byte band, string type, double freq, double gain, double q) : base(d)
        {
            this.band = band;
            var eqType = EqualizerTypeHelper.FromString(type);
            switch (eqType)
            {
                // The shelf cases pass 1.0 where the peaking case passes q, so q has no effect on
                // shelves.
                case EqualizerType.LowShelf: bq = BiQuadFilter.LowShelf(sampleRate, freq, 1.0, gain); break;
                case EqualizerType.HighShelf: bq = BiQuadFilter.HighShelf(sampleRate, freq, 1.0, gain); break;
                case EqualizerType.Peaking: bq = BiQuadFilter.PeakingEQ(sampleRate, freq, q, gain); break;
                // Any other parsed type, such as Lowpass or Highpass (which DspFilter handles),
                // throws here before any coefficient is set.
                default: throw new Exception(string.Format("Unknown filter type: {0}", eqType));
            }

            // The filter's first three fields go out as B0 to B2, and its last two are negated
            // into A1 and A2.
            b0 = bq.a0;
            b1 = bq.a1;
            b2 = bq.a2;
            a1 = -1 * bq.a3;
            a2 = -1 * bq.a4;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEq;

        protected override object GetPayload()
        {
            // Band goes out 1-based: band 0 is sent as 1, and band 255 wraps to 0 through the byte
            // cast.
            return new Payload
            {
                Band = (byte)(band + 1),
                B0 = DoubleExtensions.ToFixed(b0),
                B1 = DoubleExtensions.ToFixed(b1),
                B2 = DoubleExtensions.ToFixed(b2),
                A1 = DoubleExtensions.ToFixed(a1),
                A2 = DoubleExtensions.ToFixed(a2),
            };
        }

        private class Payload
        {
            public byte Band { get; set; }
            public int B0 { get; set; }
            public int B1 { get; set; }
            public int B2 { get; set; }
            public int A1 { get; set; }
            public int A2 { get; set; }
        }
    }
    /// <summary>
    /// Constructed exactly like DspEqBand; only the DspEqParametric command differs.
    /// </summary>
    public class DspEqBandParametric : JsonRequest
    {
        byte band;
        double b0;
        double b1;
        double b2;
        double a1;
        double a2;
        BiQuadFilter bq;

        const int sampleRate = 48000;

        public DspEqBandParametric(Destination d, byte band, string type, double freq, double gain, double q) : base(d)
        {
            this.band = band;
            var eqType = EqualizerTypeHelper.FromString(type);
            switch (eqType)
            {
                case EqualizerType.LowShelf: bq = BiQuadFilter.LowShelf(sampleRate, freq, 1.0, gain); break;
                case EqualizerType.HighShelf: bq = BiQuadFilter.HighShelf(sampleRate, freq, 1.0, gain); break;
                case EqualizerType.Peaking: bq = BiQuadFilter.PeakingEQ(sampleRate, freq, q, gain); break;
                default: throw new Exception(string.Format("Unknown filter type: {0}", eqType));
            }

            b0 = bq.a0;
            b1 = bq.a1;
            b2 = bq.a2;
            a1 = -1 * bq.a3;
            a2 = -1 * bq.a4;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspEqParametric;

        protected override object GetPayload()
        {
            return new Payload
            {
                Band = (byte)(band + 1),
                B0 = DoubleExtensions.ToFixed(b0),
                B1 = DoubleExtensions.ToFixed(b1),
                B2 = DoubleExtensions.ToFixed(b2),
                A1 = DoubleExtensions.ToFixed(a1),
                A2 = DoubleExtensions.ToFixed(a2),
            };
        }

        private class Payload
        {
            public byte Band { get; set; }
            public int B0 { get; set; }
            public int B1 { get; set; }
            public int B2 { get; set; }
            public int A1 { get; set; }
            public int A2 { get; set; }
        }
    }
}

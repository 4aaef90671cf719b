/*
 * Builds a Butterworth low-pass or high-pass biquad at 48 kHz from a type string and a corner
 * frequency. Its five coefficients are sent as fixed-point integers to one of two filter blocks.
 */
using Communication.Audio;
using System;

namespace Communication.JsonApi
{
    public class DspFilter : JsonRequest
    {
        double b0;
        double b1;
        double b2;
        double a1;
        double a2;
        BiQuadFilter bq;
        DspFilterBlock block;

        const int sampleRate = 48000;

        public DspFilter(Destination d, DspFilterBlock block, string type, double freq) : base(d)
        {
            var eqType = EqualizerTypeHelper.FromString(type);
            // Only Lowpass and Highpass are accepted; the shelf and peaking types that DspEqBand
            // builds throw here.
            switch (eqType)
            {
                case EqualizerType.Lowpass: bq = BiQuadFilter.ButterworthLowPass(sampleRate, freq); break;
                case EqualizerType.Highpass: bq = BiQuadFilter.ButterworthHighPass(sampleRate, freq); break;
                default: throw new Exception(string.Format("Unknown filter type: {0}", eqType));
            }

            this.block = block;
            // The coefficient mapping matches DspEqBand: the first three fields go out as B0 to
            // B2, and the last two are negated as A1 and A2.
            b0 = bq.a0;
            b1 = bq.a1;
            b2 = bq.a2;
            a1 = -1 * bq.a3;
            a2 = -1 * bq.a4;
        }

        /// <summary>
        /// Block1 selects the Block1 command, and any other block value falls through to Block2.
        /// </summary>
        protected override JsonCommandType CommandType
        {
            get
            {
                if (block == DspFilterBlock.Block1) return JsonCommandType.DspFilterBlock1;
                else return JsonCommandType.DspFilterBlock2;
            }
        }

        /// <summary>
        /// The command, not the payload, says which block is meant.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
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

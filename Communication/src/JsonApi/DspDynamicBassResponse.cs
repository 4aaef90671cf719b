/*
 * Turns a dynamic bass level reported in DSP fixed-point format into a positive whole number of
 * dB.
 */
using System;

namespace Communication.JsonApi
{
    public class DspDynamicBassResponse : JsonResponse
    {
        public DspDynamicBassResponse(Destination d, double level) : base(d)
        {
            // Abs undoes the sign flip that DspDynamicBass applies before sending: a raw 4194304
            // gives -6.02 dB, which becomes 6. GetPayload writes this dB value, not the DSP
            // format.
            Level = (int)Math.Round(Math.Abs(DspUtils.FromDspToDbFormat(level)));
        }

        public double Level { get; private set; }

        protected override JsonCommandType CommandType => JsonCommandType.DspDynamicBass;

        protected override object GetPayload()
        {
            return new Payload
            {
                Level = Level,
            };
        }

        public class Payload
        {
            public double Level { get; set; }
        }
    }
}

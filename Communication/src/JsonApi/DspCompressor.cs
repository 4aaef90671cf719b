/*
 * Carries a compressor threshold to the device under the DspCompressor command. The integer is
 * sent exactly as given, with no dB or fixed-point conversion applied here.
 */
using Newtonsoft.Json.Linq;

namespace Communication.JsonApi
{
    public class DspCompressor : JsonRequest
    {
        int threshold;

        public DspCompressor(Destination d, int threshold) : base(d)
        {
            this.threshold = threshold;
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspCompressor;

        protected override object GetPayload()
        {
            return new Payload
            {
                Threshold = this.threshold,
            };
        }

        class Payload
        {
            public int Threshold { get; set; }
        }
    }
}

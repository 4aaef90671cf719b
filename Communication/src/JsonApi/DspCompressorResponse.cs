/*
 * Holds the compressor threshold the device reports and exposes it through Threshold. GetPayload
 * writes the same integer back under the DspCompressor command, without any conversion.
 */
namespace Communication.JsonApi
{
    public class DspCompressorResponse : JsonResponse
    {
        int threshold;

        public DspCompressorResponse(Destination d, int threshold) : base(d)
        {
            this.threshold = threshold;
        }

        public int Threshold => threshold;

        protected override JsonCommandType CommandType => JsonCommandType.DspCompressor;

        protected override object GetPayload()
        {
            return new Payload
            {
                Threshold = this.threshold,
            };
        }

        public class Payload
        {
            public int Threshold { get; set; }
        }
    }
}

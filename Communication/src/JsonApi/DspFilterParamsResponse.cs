/*
 * Holds and exposes the frequency, phase and type string a filter block reports. The block only
 * picks which params command the response belongs to.
 */
using System;

namespace Communication.JsonApi
{
    public class DspFilterParamsResponse : JsonResponse
    {
        double freq;
        int phase;
        string type;
        DspFilterBlock block;

        public DspFilterParamsResponse(Destination d, DspFilterBlock block, double freq, string type, int phase) : base(d)
        {
            this.freq = freq;
            this.type = type;
            this.phase = phase;
            this.block = block;
        }

        public double Frequency => freq;
        public int Phase => phase;
        public string FilterType => type;

        /// <summary>
        /// Uses the same mapping as DspFilterParams: Block1, or else Block2.
        /// </summary>
        protected override JsonCommandType CommandType
        {
            get
            {
                if (block == DspFilterBlock.Block1) return JsonCommandType.DspFilterParamsBlock1;
                else return JsonCommandType.DspFilterParamsBlock2;
            }
        }

        /// <summary>
        /// Writes the values back with the frequency truncated to an int, so a fractional reported
        /// frequency is not preserved.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Hz = (int)freq,
                Phase = phase,
                Type = type
            };
        }

        public class Payload
        {
            public int Hz { get; set; }
            public int Phase { get; set; }
            public string Type { get; set; }
        }
    }
}

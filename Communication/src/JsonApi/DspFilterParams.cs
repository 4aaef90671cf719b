/*
 * Sends a filter block's settings as raw values: frequency, phase and the type string, which is
 * passed through as given.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Communication.JsonApi
{
    public class DspFilterParams : JsonRequest
    {
        double freq;
        int phase;
        string type;
        DspFilterBlock block;

        public DspFilterParams(Destination d, DspFilterBlock block, double freq, string type, int phase) : base(d)
        {
            this.freq = freq;
            this.phase = phase;
            this.type = type;
            this.block = block;
        }

        /// <summary>
        /// Block1 maps to the Block1 params command, and every other block goes to Block2.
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
        /// Frequency is truncated to whole hertz, so 80.6 Hz is sent as 80.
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

        class Payload
        {
            public int Hz { get; set; }
            public int Phase { get; set; }
            public string Type { get; set; }
        }
    }
}

/*
 * Reads a DSP fixed-point volume from the device and keeps it as whole dB.
 */
using System;

namespace Communication.JsonApi
{
    public class DspVolumeResponse : JsonResponse
    {
        int volume;

        public DspVolumeResponse(Destination d, double dspVolume) : base(d)
        {
            // A raw 8388608 gives 0 dB, while 4194304 gives -6.02, rounded to -6, so fractional dB
            // is lost here.
            this.volume = (int)Math.Round(DspUtils.FromDspToDbFormat(dspVolume));
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspVolume;

        public int Volume => volume;

        /// <summary>
        /// Converts the stored dB back with FromdBToDspFormat, so the value written can differ from
        /// the one received.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Channel = "left",
                Volume = DspUtils.FromdBToDspFormat(this.volume),
                Slew = 2048
            };
        }

        public class Payload
        {
            public string Channel { get; set; }
            public int Volume { get; set; }
            public int Slew { get; set; }
        }
    }
}

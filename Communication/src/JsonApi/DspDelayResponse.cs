/*
 * Holds the left and right delays the device reports in milliseconds, and offers them as distances
 * in meters through SoundSpeed.
 */
using Communication.Audio;
using System;

namespace Communication.JsonApi
{
    public class DspDelayResponse : JsonResponse
    {
        private double ms_left;
        private double ms_right;

        /// <summary>
        /// Unlike DspDelay, the arguments here are already milliseconds, so they are stored without
        /// conversion.
        /// </summary>
        public DspDelayResponse(Destination d, double ms_left, double ms_right) : base(d)
        {
            this.ms_left = ms_left;
            this.ms_right = ms_right;
        }

        public double MetersLeft => SoundSpeed.DistanceTravelled(TimeSpan.FromMilliseconds(this.ms_left));
        public double MetersRight => SoundSpeed.DistanceTravelled(TimeSpan.FromMilliseconds(this.ms_right));

        protected override JsonCommandType CommandType => JsonCommandType.DspDelay;

        /// <summary>
        /// Writes the stored milliseconds back unchanged.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Ms_right = this.ms_right,
                Ms_left = this.ms_left,
            };
        }

        public class Payload
        {
            public double Ms_right { get; set; }
            public double Ms_left { get; set; }
        }
    }
}

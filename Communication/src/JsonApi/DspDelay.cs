/*
 * Sends a per-channel delay to the device. Distances come in as meters and are stored as
 * milliseconds of sound travel time.
 */
using Newtonsoft.Json.Linq;
using System;
using Communication.Audio;

namespace Communication.JsonApi
{
    public class DspDelay : JsonRequest
    {
        private double ms_left;
        private double ms_right;

        /// <summary>
        /// SoundSpeed turns each distance into a travel time, so only milliseconds are kept.
        /// MetersLeft and MetersRight rebuild the distance from those milliseconds.
        /// </summary>
        public DspDelay(Destination d, double meters_left, double meters_right) : base(d)
        {
            this.ms_left = SoundSpeed.FromMeters(meters_left).TotalMilliseconds;
            this.ms_right = SoundSpeed.FromMeters(meters_right).TotalMilliseconds;
        }

        public double MetersLeft => SoundSpeed.DistanceTravelled(TimeSpan.FromMilliseconds(this.ms_left));
        public double MetersRight => SoundSpeed.DistanceTravelled(TimeSpan.FromMilliseconds(this.ms_right));

        protected override JsonCommandType CommandType => JsonCommandType.DspDelay;

        /// <summary>
        /// The payload carries milliseconds, not meters.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Ms_left = this.ms_left,
                Ms_right = this.ms_right,
            };
        }

        class Payload
        {
            public double Ms_right { get; set; }
            public double Ms_left { get; set; }
        }
    }
}

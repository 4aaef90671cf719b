using System;

namespace Communication.Audio
{
    /// <summary>
    /// Converts between distance and the time sound takes to travel it, at 343 m/s.
    /// </summary>
    public static class SoundSpeed
    {
        private const double MetersPerSecond = 343;

        public static TimeSpan FromMeters(double meters) => TimeSpan.FromSeconds(meters / MetersPerSecond);

        public static double DistanceTravelled(TimeSpan time) => time.TotalSeconds * MetersPerSecond;
    }
}

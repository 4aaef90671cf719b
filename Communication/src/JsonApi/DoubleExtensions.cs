using System;

namespace Communication.JsonApi
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// 5.23 fixed point: the value × 2^23, rounded, so 1.0 is 8388608.
        /// </summary>
        public static int ToFixed(this double value)
        {
            return (int)Math.Round(value * (1 << 23));
        }
    }
}

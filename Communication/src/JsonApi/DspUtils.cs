/*
 * Converts dB to a fixed-point linear gain via 10^(dB/20), and back again. The reverse path reads
 * 2^23 as 0 dB.
 */
using System;

namespace Communication.JsonApi
{
    public static class DspUtils
    {
        public static int FromdBToDspFormat(double vol)
        {
            return DoubleExtensions.ToFixed(Math.Pow(10, vol / 20));
        }

        public static double FromDspToDbFormat(double vol)
        {
            return 20 * Math.Log10(vol / Math.Pow(2, 23));
        }
    }
}

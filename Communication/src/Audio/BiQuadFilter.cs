/*
 * Builds second-order IIR filter coefficients for five filter shapes from a sample rate, a
 * frequency in hertz and a shape parameter. Each public factory computes the Cookbook's six raw
 * terms, using Alpha for sin and cos of the normalised angle and, for the shelves, ShelfQ to turn
 * a slope into a Q. The private constructor then scales all six terms. No input is checked: a zero
 * sample rate, q or slope gives infinities or NaN rather than an exception.
 */
using System;

namespace Communication.Audio
{
    /// <summary>
    /// Biquad coefficients by the Audio EQ Cookbook, normalised by the denominator's a0: a0..a2
    /// hold b0..b2 / a0, and a3, a4 hold a1, a2 / a0.
    /// </summary>
    public class BiQuadFilter
    {
        public double a0;
        public double a1;
        public double a2;
        public double a3;
        public double a4;

        /// <summary>
        /// Dividing by aa0 makes the denominator's leading term 1, so five numbers are enough. With
        /// 0 dB gain the peaking numerator equals the denominator, and a0 comes out exactly 1.
        /// </summary>
        private BiQuadFilter(double b0, double b1, double b2, double aa0, double aa1, double aa2)
        {
            this.a0 = b0 / aa0;
            this.a1 = b1 / aa0;
            this.a2 = b2 / aa0;
            this.a3 = aa1 / aa0;
            this.a4 = aa2 / aa0;
        }

        public static BiQuadFilter PeakingEQ(double sampleRate, double freq, double q, double dbGain)
        {
            // A is the square root of the linear gain: 6 dB gives A ≈ 1.413, and the band centre
            // is lifted by A² ≈ 1.995.
            double A = Math.Pow(10, dbGain / 40);
            double alpha = Alpha(sampleRate, freq, q, out double cos);
            return new BiQuadFilter(1 + alpha * A, -2 * cos, 1 - alpha * A, 1 + alpha / A, -2 * cos, 1 - alpha / A);
        }

        public static BiQuadFilter LowShelf(double sampleRate, double freq, double shelfSlope, double dbGain)
        {
            double A = Math.Pow(10, dbGain / 40);
            // With slope 1, ShelfQ returns 1/√2 whatever A is, because its first term vanishes.
            double beta = 2 * Math.Sqrt(A) * Alpha(sampleRate, freq, ShelfQ(A, shelfSlope), out double cos);
            return new BiQuadFilter(
                A * ((A + 1) - (A - 1) * cos + beta), 2 * A * ((A - 1) - (A + 1) * cos), A * ((A + 1) - (A - 1) * cos - beta),
                (A + 1) + (A - 1) * cos + beta, -2 * ((A - 1) + (A + 1) * cos), (A + 1) + (A - 1) * cos - beta);
        }

        public static BiQuadFilter HighShelf(double sampleRate, double freq, double shelfSlope, double dbGain)
        {
            double A = Math.Pow(10, dbGain / 40);
            double beta = 2 * Math.Sqrt(A) * Alpha(sampleRate, freq, ShelfQ(A, shelfSlope), out double cos);
            return new BiQuadFilter(
                A * ((A + 1) + (A - 1) * cos + beta), -2 * A * ((A - 1) + (A + 1) * cos), A * ((A + 1) + (A - 1) * cos - beta),
                (A + 1) - (A - 1) * cos + beta, 2 * ((A - 1) - (A + 1) * cos), (A + 1) - (A - 1) * cos - beta);
        }

        public static BiQuadFilter ButterworthLowPass(double sampleRate, double freq)
        {
            double alpha = Alpha(sampleRate, freq, ButterworthQ, out double cos);
            // At DC the numerator sums to 2(1 − cos), the same as the denominator, so the gain
            // there is 1. At freq the Butterworth Q gives √0.5, about −3 dB.
            return new BiQuadFilter((1 - cos) / 2, 1 - cos, (1 - cos) / 2, 1 + alpha, -2 * cos, 1 - alpha);
        }

        public static BiQuadFilter ButterworthHighPass(double sampleRate, double freq)
        {
            double alpha = Alpha(sampleRate, freq, ButterworthQ, out double cos);
            return new BiQuadFilter((1 + cos) / 2, -(1 + cos), (1 + cos) / 2, 1 + alpha, -2 * cos, 1 - alpha);
        }

        private static readonly double ButterworthQ = 1 / Math.Sqrt(2);

        // alpha = sin(w0) / 2Q, with cos(w0) handed out beside it.
        private static double Alpha(double sampleRate, double freq, double q, out double cos)
        {
            // w0 is in radians per sample: 1000 Hz at 48000 Hz gives about 0.131, and a freq at
            // half the sample rate gives π.
            double w0 = 2 * Math.PI * freq / sampleRate;
            cos = Math.Cos(w0);
            return Math.Sin(w0) / (2 * q);
        }

        // The Q that the shelf slope S gives: 1/Q = sqrt((A + 1/A)(1/S - 1) + 2).
        private static double ShelfQ(double A, double shelfSlope) => 1 / Math.Sqrt((A + 1 / A) * (1 / shelfSlope - 1) + 2);
    }
}

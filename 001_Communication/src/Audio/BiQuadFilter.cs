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
            double w0 = 2 * Math.PI * freq / sampleRate;
            double cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 * q);
            double A = Math.Pow(10, dbGain / 40);
            return new BiQuadFilter(1 + alpha * A, -2 * cos, 1 - alpha * A, 1 + alpha / A, -2 * cos, 1 - alpha / A);
        }

        public static BiQuadFilter LowShelf(double sampleRate, double freq, double shelfSlope, double dbGain)
        {
            double A = Math.Pow(10, dbGain / 40);
            double cos = Math.Cos(2 * Math.PI * freq / sampleRate);
            double beta = ShelfBeta(sampleRate, freq, shelfSlope, A);
            return new BiQuadFilter(
                A * ((A + 1) - (A - 1) * cos + beta), 2 * A * ((A - 1) - (A + 1) * cos), A * ((A + 1) - (A - 1) * cos - beta),
                (A + 1) + (A - 1) * cos + beta, -2 * ((A - 1) + (A + 1) * cos), (A + 1) + (A - 1) * cos - beta);
        }

        public static BiQuadFilter HighShelf(double sampleRate, double freq, double shelfSlope, double dbGain)
        {
            double A = Math.Pow(10, dbGain / 40);
            double cos = Math.Cos(2 * Math.PI * freq / sampleRate);
            double beta = ShelfBeta(sampleRate, freq, shelfSlope, A);
            return new BiQuadFilter(
                A * ((A + 1) + (A - 1) * cos + beta), -2 * A * ((A - 1) + (A + 1) * cos), A * ((A + 1) + (A - 1) * cos - beta),
                (A + 1) - (A - 1) * cos + beta, 2 * ((A - 1) - (A + 1) * cos), (A + 1) - (A - 1) * cos - beta);
        }

        public static BiQuadFilter ButterworthLowPass(double sampleRate, double freq)
        {
            double w0 = 2 * Math.PI * freq / sampleRate;
            double cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 / Math.Sqrt(2));
            return new BiQuadFilter((1 - cos) / 2, 1 - cos, (1 - cos) / 2, 1 + alpha, -2 * cos, 1 - alpha);
        }

        public static BiQuadFilter ButterworthHighPass(double sampleRate, double freq)
        {
            double w0 = 2 * Math.PI * freq / sampleRate;
            double cos = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 / Math.Sqrt(2));
            return new BiQuadFilter((1 + cos) / 2, -(1 + cos), (1 + cos) / 2, 1 + alpha, -2 * cos, 1 - alpha);
        }

        // 2·√A·alpha, with alpha set by the shelf slope S.
        private static double ShelfBeta(double sampleRate, double freq, double shelfSlope, double A)
        {
            double alpha = Math.Sin(2 * Math.PI * freq / sampleRate) / 2 * Math.Sqrt((A + 1 / A) * (1 / shelfSlope - 1) + 2);
            return 2 * Math.Sqrt(A) * alpha;
        }
    }
}

/*
 * Pairs an expected and an actual value, each rounded to one decimal in the constructor. The
 * setters store values unrounded.
 */
using System;

namespace Communication.JsonApi
{
    public class VoltStatus
    {
        public VoltStatus(double expected, double actual)
        {
            this.Expected = Math.Round(expected, 1);
            this.Actual = Math.Round(actual, 1);
        }

        public double Expected { get; set; }
        public double Actual { get; set; }
    }
}

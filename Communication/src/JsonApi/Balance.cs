using System;
using System.Linq;

namespace Communication.JsonApi
{
    public class Balance
    {
        /// <summary>
        /// Balance semantics come from JRiver where ...
        ///   -1 → left only
        ///    0 → both
        ///   +1 → right only
        /// </summary>
        /// <param name="balance"></param>
        /// <param name="volume"></param>
        public Balance(double balance, int volume)
        {
            // Values outside -1..1 are rejected, so the scale factor below never goes negative.
            if (balance > 1 || balance < -1) throw new ArgumentException($"balance must be between -1 and 1");

            Left = volume;
            Right = volume;

            // balancing means we are reducing the volume
            if (balance > 0) Left = (int)(volume * (1 - balance));
            // The int cast truncates toward zero, so small volumes can drop to 0 before balance
            // reaches -1.
            if (balance < 0) Right = (int)(volume * (1 - Math.Abs(balance)));
        }

        public double Left { get; }
        public double Right { get; }
    }
}

/*
 * Builds DSP commands, reads back the JSON fields they send and checks the filters' responses at
 * chosen frequencies. Round trips through the matching response classes check that volume,
 * balance, delay and bass level read back unchanged.
 */
using System;
using System.Numerics;
using Communication.JsonApi;
using Communication.Zensania;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DSP commands through the JSON that they send.
    /// </summary>
    public class DspTests
    {
        private static readonly Destination Unit = new Destination(1, UnitType.Amp250);

        // Gain of the sent biquad at a frequency; the device's feedback terms are already negated.
        private static double Gain(JObject c, double freq)
        {
            // z is e^(−jω) at a 48000 Hz rate; at freq 0 it is 1, so the gain becomes the sum of
            // the B terms over 2^23 − A1 − A2.
            var z = Complex.FromPolarCoordinates(1, -2 * Math.PI * freq / 48000);
            var num = (int)c["B0"] + (int)c["B1"] * z + (int)c["B2"] * z * z;
            // 1 << 23 is 1.0 in 5.23 fixed point, the normalised leading term; A1 and A2 are
            // subtracted because the sent terms carry the opposite sign.
            var den = (1 << 23) - (int)c["A1"] * z - (int)c["A2"] * z * z;
            return (num / den).Magnitude;
        }

        [Fact]
        public void EqBandSendsItsShape()
        {
            // 0 dB makes the numerator equal the denominator, so B0 is 1.0 (8388608) and each B
            // cancels its negated A. Band 0 is sent as 1.
            var flat = MessageTests.Json(new DspEqBand(Unit, 0, "peaking", 1000, 0, 1));
            Assert.Equal(8388608, (int)flat["B0"]);
            Assert.Equal(0, (int)flat["B1"] + (int)flat["A1"]);
            Assert.Equal(0, (int)flat["B2"] + (int)flat["A2"]);
            Assert.Equal(1, (int)flat["Band"]);

            // 6 dB should give 10^(6/20) ≈ 1.995 at the centre, at DC for the low shelf, and −4 dB
            // at 24000 Hz, the Nyquist frequency, for the high shelf. The mixed-case names check
            // that case is ignored; 3 is the number of decimal places compared.
            Assert.Equal(Math.Pow(10, 6 / 20.0), Gain(MessageTests.Json(new DspEqBand(Unit, 0, "Peaking", 1000, 6, 1)), 1000), 3);
            Assert.Equal(Math.Pow(10, 6 / 20.0), Gain(MessageTests.Json(new DspEqBand(Unit, 0, "lowshelf", 100, 6, 1)), 0), 3);
            Assert.Equal(Math.Pow(10, -4 / 20.0), Gain(MessageTests.Json(new DspEqBandParametric(Unit, 0, "highshelf", 2000, -4, 1)), 24000), 3);

            // "notch" is no EqualizerType; "lowpass" is one, but an EQ band refuses it.
            Assert.ThrowsAny<Exception>(() => new DspEqBand(Unit, 0, "notch", 1000, 6, 1));
            Assert.ThrowsAny<Exception>(() => new DspEqBand(Unit, 0, "lowpass", 1000, 6, 1));
        }

        [Fact]
        public void CrossoverPassesOrBlocksDc()
        {
            Assert.Equal(1, Gain(MessageTests.Json(new DspFilter(Unit, DspFilterBlock.Block1, "lowpass", 80)), 0), 3);
            Assert.Equal(0, Gain(MessageTests.Json(new DspFilter(Unit, DspFilterBlock.Block1, "highpass", 1000)), 0), 3);
            // At its cutoff a Butterworth high-pass passes √0.5 of the signal, about −3 dB.
            Assert.Equal(Math.Sqrt(0.5), Gain(MessageTests.Json(new DspFilter(Unit, DspFilterBlock.Block1, "highpass", 1000)), 1000), 3);
            Assert.Equal("dsp_filter_block2", (string)MessageTests.Json(new DspFilter(Unit, DspFilterBlock.Block2, "lowpass", 80))["cmd"]);
        }

        [Fact]
        public void VolumeAndBalanceReadBack()
        {
            var volume = MessageTests.Json(new DspVolume(Unit, -6));
            Assert.Equal(-6, new DspVolumeResponse(Unit, (int)volume["Volume"]).Volume);

            var balance = MessageTests.Json(new DspBalance(Unit, 0.5));
            // A balance of 0.5 scales Left to 0.5 in fixed point (4194304) and leaves Right at
            // 1.0.
            Assert.Equal(4194304, (int)balance["Left"]);
            Assert.Equal(8388608, (int)balance["Right"]);
            Assert.Equal(0.5, new DspBalanceResponse(Unit, (int)balance["Left"], (int)balance["Right"]).Balance, 6);
        }

        [Fact]
        public void DelaySendsMilliseconds()
        {
            var delay = new DspDelay(Unit, 3.43, 0);

            // 3.43 m at 343 m/s is 0.01 s, sent as 10 ms; MetersLeft converts it back.
            Assert.Equal(10, (double)MessageTests.Json(delay)["Ms_left"], 6);
            Assert.Equal(3.43, delay.MetersLeft, 6);
        }

        [Fact]
        public void DynamicBassReadsBack()
        {
            var bass = MessageTests.Json(new DspDynamicBass(Unit, 6));

            Assert.Equal(6, new DspDynamicBassResponse(Unit, (int)bass["Level"]).Level);
        }
    }
}

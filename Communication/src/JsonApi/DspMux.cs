using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Communication.JsonApi
{
    /// <summary>
    /// Sets one routing switch on the device, chosen by its mode name.
    /// </summary>
    public class DspMux : JsonRequest
    {
        bool on;
        string mode = "";
        /// <summary>
        /// test_tone          — test tone, no input audio heard, left & right channels same frequency // Test Tone
        /// bypass_all         — bypass the whole DSP path // DSP Bypass
        /// bypass_dynamic_bass— bypass the dynamic bass algorithm so we get 0 dBmax, still has a user spec'd gain // Dynamic Bass Gain
        /// bypass_eq          — bypass EQ filters, but still get a user spec'd gain // User Gain
        /// enable_sum_0_1     — sum the input and output to simulate +6dB compression // Compression
        /// enable_sum_2_3     — sum the top output with the bottom to make mono woofer (JBL bi-amp) // Bi-Amp
        ///  
        /// Mux 1 parameters:
        /// double bi-amp layout assignments
        /// mux mode      data value
        /// "test_tone" | 1 = On, 0 = Off
        /// "enable_sum_0_1" | 1 = On, 0 = Off
        /// "enable_sum_2_3" | 1 = On, 0 = Off
        /// "bypass_dynamic_bass" | 1 = Off, 0 = On
        /// "bypass_eq" | 1 = Off, 0 = On
        /// "bypass_all" | 1 = Off, 0 = On 
        /// </summary>
        List<string> validModes = new List<string>
        {
            "test_tone",
            "bypass_all",
            "bypass_dynamic_bass",
            "bypass_eq",
            "enable_sum_0_1",
            "enable_sum_2_3",
        };

        public DspMux(Destination d, bool on, string mode) : base(d)
        {
            // The mode must match a listed name exactly, including case. A null or unknown mode
            // throws.
            if (!validModes.Contains(mode)) throw new Exception($"{mode} is not a valid mux");
            this.on = on;
            this.mode = mode;
        }

        
        public bool On => on;
        public string Mode => mode;

        protected override JsonCommandType CommandType => JsonCommandType.DspMux;

        /// <summary>
        /// On is always sent as 1 and off as 0, whatever the mode. By the table above, 1 means Off
        /// for the bypass modes.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Mux_mode = mode,
                Mux_data = on == true ? 1 : 0
            };
        }

        class Payload
        {
            public string Mux_mode { get; set; }
            public int Mux_data { get; set; }
        }
    }
}

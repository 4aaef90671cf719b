/*
 * Holds a unit's hardware status, decoded from raw numeric fields into nullable typed values, and
 * encodes it back as a JSON response through JsonResponse, which adds the cmd key. The constructor
 * turns flag bytes into booleans and GetPayload turns them back into bytes. Any field may be null,
 * meaning the value was absent.
 */
#nullable enable
using Communication.Zensania.Helpers;

namespace Communication.Zensania.Messages
{
    public class HardwareStatusResponse : JsonResponse
    {
        /// <summary>
        /// A null argument leaves the matching property null. A non-null speakersense needs at
        /// least one element and a non-null volts needs at least two, or indexing throws.
        /// </summary>
        public HardwareStatusResponse(Destination d, byte[] speakersense, double[] volts, byte? standby,
            byte? fault, string pwrsrc, byte? temp, byte? split)
            : base(d)
        {
            // A byte of 1 sets that side true, and only {2,2} sets Btl. Example: {1,0} gives Left
            // true, Right false, Btl false; {2,2} gives Left false, Right false, Btl true; {1}
            // gives Left true and Right null.
            SpeakerSense = speakersense is null ? null : new SpeakerSense
            {
                Left = speakersense[0] == 1,
                Right = speakersense.Length > 1 ? speakersense[1] == 1 : null,
                Btl = speakersense[0] == 2 && speakersense.Length > 1 && speakersense[1] == 2,
            };
            Volts = volts is null ? null : new VoltStatus(volts[0], volts[1]);
            // Only the value 1 maps to true; any other non-null byte maps to false.
            Standby = standby is null ? null : standby == 1;
            Fault = fault is null ? null : fault == 1;
            Pwrsrc = pwrsrc;
            Temperature = temp;
            Split = split is null ? null : split == 1;
        }

        public SpeakerSense? SpeakerSense { get; }
        public VoltStatus? Volts { get; }
        public bool? Standby { get; }
        public bool? Fault { get; }
        public string Pwrsrc { get; }
        public byte? Temperature { get; }
        public bool? Split { get; }

        protected override JsonCommandType CommandType { get { return JsonCommandType.HardwareStatus; } }
        /// <summary>
        /// Encoding folds Btl back to {2,2}. A null Standby or Split is written as null.
        /// </summary>
        protected override object GetPayload()
        {
            return new Payload
            {
                Spkr_sns = SpeakerSense == null
                    ? null
                    : SpeakerSense.Btl
                    ? new[] { (byte)2, (byte)2 }
                    : new[] { SpeakerSense.Left.ToByte(), SpeakerSense.Right?.ToByte() ?? (byte)0 },
                Volts = Volts == null ? null : new[] { Volts.Expected, Volts.Actual },
                Stby = Standby?.ToByte(),
                Amp_flt = Fault?.ToByte(),
                Pwr = Pwrsrc,
                Temp = Temperature,
                Split = Split?.ToByte()
            };
        }

        public class Payload
        {
            public byte[] Spkr_sns { get; set; }
            public double[] Volts { get; set; }
            public byte? Stby { get; set; }
            public byte? Amp_flt { get; set; }
            public string Pwr { get; set; }
            public byte? Temp { get; set; }
            public byte? Split { get; set; }
        }
    }

}

/*
 * Holds a mux mode name and its on/off state as reported by the device. GetPayload encodes on as 1
 * and off as 0.
 */
namespace Communication.JsonApi
{
    public class DspMuxResponse : JsonResponse
    {
        bool on;
        string mode;

        /// <summary>
        /// Unlike DspMux, the mode is stored without checking it against the known list.
        /// </summary>
        public DspMuxResponse(Destination d, bool on, string mode) : base(d)
        {
            this.on = on;
            this.mode = mode;
        }

        public bool On => on;

        public string Mode => mode;

        protected override JsonCommandType CommandType => JsonCommandType.DspMux;

        protected override object GetPayload()
        {
            return new Payload
            {
                Mux_mode = mode,
                Mux_data = on == true ? 1 : 0
            };
        }

        public class Payload
        {
            public string Mux_mode { get; set; }
            public int Mux_data { get; set; }
        }
    }
}

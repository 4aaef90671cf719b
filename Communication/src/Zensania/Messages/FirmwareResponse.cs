using Communication.Zensania;
using Communication.Zensania.Helpers;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// Firmware reply carrying the firmware name.
    /// </summary>
    public class FirmwareResponse : ZensaniaMessage
    {
        private string name;

        public FirmwareResponse(Destination d, string name) : base(d)
        {
            this.name = name;
        }

        public string Name => name;

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.FirmwareResponse;

        /// <summary>
        /// The payload is the name's ASCII bytes.
        /// </summary>
        protected override byte[] EncodePayload()
        {
            return name.Bytes();
        }
    }
}

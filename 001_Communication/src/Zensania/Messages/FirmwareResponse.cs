using Communication.Zensania;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// Firmware reply. Name is kept only in memory and is never encoded.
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
        /// The payload stays empty even though Name is set, so encoding this message does not carry
        /// the name.
        /// </summary>
        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

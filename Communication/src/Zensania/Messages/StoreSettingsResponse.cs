using Communication.Zensania.Helpers;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// Whether the unit stored its settings, encoded as one byte.
    /// </summary>
    public class StoreSettingsResponse : ZensaniaMessage
    {
        private readonly bool success;

        public StoreSettingsResponse(Destination d, bool success) : base(d)
        {
            this.success = success;
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.StoreSettingsResponse;

        protected override byte[] EncodePayload()
        {
            return new byte[] { this.success.ToByte() };
        }
    }
}

/*
 * Asks a unit to store its settings; the request carries no payload bytes.
 */
namespace Communication.Zensania.Messages
{
    public class StoreSettingsRequest : ZensaniaMessage
    {
        public StoreSettingsRequest(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.StoreSettingsRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

/*
 * A ResetUnitRequest message with nothing but its destination; EncodePayload always returns zero
 * bytes.
 */
namespace Communication.Zensania.Messages
{
    public class ResetUnitRequest : ZensaniaMessage
    {
        public ResetUnitRequest(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.ResetUnitRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

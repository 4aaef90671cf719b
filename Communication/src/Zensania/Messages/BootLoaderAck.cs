/*
 * A Zensania message of type BootLoaderAck whose encoded payload is always an empty byte array.
 */
namespace Communication.Zensania.Messages
{
    public class BootLoaderAck : ZensaniaMessage
    {
        public BootLoaderAck(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.BootLoaderAck;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

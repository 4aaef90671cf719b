/*
 * Ping request with no payload bytes; only the message type and destination are encoded.
 */
using Communication.Zensania.Helpers;

namespace Communication.Zensania.Messages
{
    public class PingRequest : ZensaniaMessage
    {
        public PingRequest(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.PingRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

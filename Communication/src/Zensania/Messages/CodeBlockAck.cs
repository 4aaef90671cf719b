/*
 * Holds a CodeBlockAck reply: a next low byte, a next high byte and an ack byte. They are exposed
 * as properties and encoded as a three-byte payload.
 */
using Communication.Zensania;

namespace Communication.Zensania.Messages
{
    public class CodeBlockAck : ZensaniaMessage
    {
        /// <summary>
        /// The constructor stores the three bytes unchanged, so encoding reproduces them exactly as
        /// given.
        /// </summary>
        public CodeBlockAck(Destination d, byte nextlow, byte nexthigh, byte ack) : base(d)
        {
            this.Nextlow = nextlow;
            this.Nexthigh = nexthigh;
            this.Ack = ack;
        }

        public byte Nextlow { get; }
        public byte Nexthigh { get; }
        public byte Ack { get; }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.CodeBlockAck;

        /// <summary>
        /// The wire order is next low, next high, then the ack byte.
        /// </summary>
        protected override byte[] EncodePayload()
        {
            return new byte[] { this.Nextlow, this.Nexthigh, this.Ack };
        }
    }
}

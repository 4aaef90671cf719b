using System;
using System.Linq;

namespace Communication.Zensania
{
    /// <summary>
    /// Base of all messages. The frame is address, channel, message type, payload length (low
    /// byte, high byte), then the payload.
    /// </summary>
    public abstract class ZensaniaMessage
    {
        protected ZensaniaMessage(Destination d)
        {
            this.Destination = d;
        }

        public Destination Destination { get; }

        protected abstract ZensaniaMessageType MessageType { get; }

        protected abstract byte[] EncodePayload();

        public virtual string Type => MessageType.ToString();

        public virtual string Raw => BitConverter.ToString(Encode());

        public byte[] Encode()
        {
            var payload = EncodePayload();
            var header = new byte[]
            {
                (byte)this.Destination.Address, (byte)this.Destination.Channel, (byte)MessageType,
                (byte)(payload.Length & 0xFF), (byte)(payload.Length >> 8)
            };
            return header.Concat(payload).ToArray();
        }
    }
}

using System;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// Sets a delay block's value, sent as block, then value low and high.
    /// </summary>
    public class SetDelayRequest : ZensaniaMessage
    {
        private readonly byte block;
        private readonly int value;

        public SetDelayRequest(Destination d, byte block, int value) : base(d)
        {
            this.block = block;
            this.value = value;
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.SetDelayRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[] { this.block, (byte)(this.value & 0xFF), (byte)(this.value >> 8) };
        }
    }
}

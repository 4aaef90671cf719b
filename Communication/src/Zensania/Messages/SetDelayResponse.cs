/*
 * Carries a delay block number and its value as a response message; the constructor stores both
 * and EncodePayload turns them into three bytes.
 */
using System;

namespace Communication.Zensania.Messages
{
    public class SetDelayResponse : ZensaniaMessage
    {
        private readonly byte block;
        private readonly int value;

        /// <summary>
        /// Encoded as block, then value low and high, as the request.
        /// </summary>
        public SetDelayResponse(Destination d, byte block, int value) : base(d)
        {
            this.block = block;
            this.value = value;
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.SetDelayResponse;

        protected override byte[] EncodePayload()
        {
            // For value 300 (0x012C) this gives block, 0x2C, 0x01; any bits above the low 16 are
            // lost.
            return new byte[] { this.block, (byte)(this.value & 0xFF), (byte)(this.value >> 8) };
        }
    }
}

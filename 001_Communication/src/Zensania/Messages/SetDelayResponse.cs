using System;

namespace Communication.Zensania.Messages
{
    public class SetDelayResponse : ZensaniaMessage
    {
        /// <summary>
        /// Arguments are not kept; encoding throws.
        /// </summary>
        public SetDelayResponse(Destination d, byte block, int value) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.SetDelayResponse;

        protected override byte[] EncodePayload()
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// block and value are not stored; encoding throws.
    /// </summary>
    public class SetDelayRequest : ZensaniaMessage
    {
        public SetDelayRequest(Destination d, byte block, int value) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.SetDelayRequest;

        protected override byte[] EncodePayload()
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace Communication.Zensania.Messages
{
    /// <summary>
    /// success is not stored and encoding throws, so this message can only be constructed.
    /// </summary>
    public class StoreSettingsResponse : ZensaniaMessage
    {
        public StoreSettingsResponse(Destination d, bool success) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.StoreSettingsResponse;

        protected override byte[] EncodePayload()
        {
            throw new NotImplementedException();
        }
    }
}

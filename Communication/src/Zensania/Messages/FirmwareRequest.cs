/*
 * Sends a FirmwareRequest message that carries no data. EncodePayload returns an empty array, so
 * only the type and the destination matter.
 */
using Communication.JsonApi;
using Newtonsoft.Json.Linq;
using Communication.Zensania;

namespace Communication.Zensania.Messages
{
    public class FirmwareRequest : ZensaniaMessage
    {
        public FirmwareRequest(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.FirmwareRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

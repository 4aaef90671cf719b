/*
 * Sends the DspStore command with an empty payload object. Only a destination is supplied, so the
 * command alone conveys the request.
 */
using Newtonsoft.Json.Linq;

namespace Communication.JsonApi
{
    public class DspStoreRequest : JsonRequest
    {
        public DspStoreRequest(Destination d) : base(d)
        {
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspStore;

        protected override object GetPayload()
        {
            return new Payload
            {
            };
        }

        private class Payload
        {

        }
    }
}

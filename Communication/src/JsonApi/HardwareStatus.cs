/*
 * Sends the HardwareStatus command with an empty payload object. The request takes nothing but its
 * destination.
 */
using Newtonsoft.Json.Linq;

namespace Communication.JsonApi
{
    public class HardwareStatus : JsonRequest
    {
        public HardwareStatus(Destination d) : base(d)
        {
        }

        protected override JsonCommandType CommandType => JsonCommandType.HardwareStatus;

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

/*
 * Represents a DspReset reply. It carries no data beyond its destination and encodes an empty
 * payload object.
 */
namespace Communication.JsonApi
{
    public class DspResetResponse : JsonResponse
    {
        public DspResetResponse(Destination d) : base(d)
        {
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspReset;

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

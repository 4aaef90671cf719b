/*
 * Represents a DspStore reply. It carries no data beyond its destination and encodes an empty
 * payload object.
 */
namespace Communication.JsonApi
{
    public class DspStoreResponse : JsonResponse
    {
        public DspStoreResponse(Destination d) : base(d)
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

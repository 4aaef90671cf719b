/*
 * Sends the DspDumpData command with an empty payload object. The request takes nothing but its
 * destination.
 */
namespace Communication.JsonApi
{
    public class DspDumpDataRequest : JsonRequest
    {
        public DspDumpDataRequest(Destination d) : base(d)
        {
        }

        protected override JsonCommandType CommandType => JsonCommandType.DspDumpData;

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

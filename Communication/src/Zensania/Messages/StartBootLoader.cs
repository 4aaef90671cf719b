/*
 * A StartBootLoader message carrying no payload; EncodePayload returns a new empty array on each
 * call.
 */
namespace Communication.Zensania.Messages
{
    public class StartBootLoader : ZensaniaMessage
    {
        public StartBootLoader(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.StartBootLoader;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }
}

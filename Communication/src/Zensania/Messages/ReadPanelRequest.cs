/*
 * Panel read request with an empty payload, so it encodes to the subtype byte alone.
 */
namespace Communication.Zensania.Messages
{
    public class ReadPanelRequest : PanelMessage
    {
        public ReadPanelRequest(Destination d) : base(d)
        {
        }

        protected override PanelMessageType SubType => PanelMessageType.ReadPanelRequest;

        protected override byte[] GetPayload()
        {
            return new byte[0];
        }
    }
}

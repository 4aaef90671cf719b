/*
 * Asks a unit for a channel's volume; the payload is just the one channel byte given to the
 * constructor.
 */
namespace Communication.Zensania.Messages
{
    public class ReadVolumeRequest : ZensaniaMessage
    {
        private byte _channel;
        public ReadVolumeRequest(Destination d, byte channel) : base(d)
        {
            _channel = channel;
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.ReadVolumeRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[] { _channel };
        }
    }
}

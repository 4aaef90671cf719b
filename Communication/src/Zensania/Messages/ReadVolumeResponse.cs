/*
 * Carries a channel and its volume, encoded as two bytes in that order.
 */
namespace Communication.Zensania.Messages
{
    public class ReadVolumeResponse : ZensaniaMessage
    {
        private int channel;
        private int value;

        public ReadVolumeResponse(Destination d, int channel, int value) : base(d)
        {
            this.channel = channel;
            this.value = value;
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.ReadVolumeResponse;

        protected override byte[] EncodePayload()
        {
            // Casting keeps only the low eight bits, so a value of 300 is written as 44.
            return new byte[] { (byte)channel, (byte)value };
        }
    }
}

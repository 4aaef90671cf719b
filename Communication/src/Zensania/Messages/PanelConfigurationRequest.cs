/*
 * Pairs a panel configuration request that has an empty payload with its response. The response
 * stores five zone bytes, exposes them read-only and writes them back in the same order.
 */
namespace Communication.Zensania.Messages
{
    public class PanelConfigurationRequest : ZensaniaMessage
    {
        public PanelConfigurationRequest(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.PanelConfigurationRequest;

        protected override byte[] EncodePayload()
        {
            return new byte[0];
        }
    }

    public class PanelConfigurationResponse : ZensaniaMessage
    {
        /// <summary>
        /// Each zone field takes the matching element of zoneGroups, zone1 from index 0 through
        /// zone5 from index 4.
        /// </summary>
        private byte zone1;
        private byte zone2;
        private byte zone3;
        private byte zone4;
        private byte zone5;

        /// <summary>
        /// zoneGroups needs at least five elements or indexing throws. Elements after the fifth are
        /// ignored, so a longer array does not round-trip.
        /// </summary>
        public PanelConfigurationResponse(Destination d, byte[] zoneGroups) : base(d)
        {
            zone1 = zoneGroups[0];
            zone2 = zoneGroups[1];
            zone3 = zoneGroups[2];
            zone4 = zoneGroups[3];
            zone5 = zoneGroups[4];
        }

        public byte Zone1 => zone1;
        public byte Zone2 => zone2;
        public byte Zone3 => zone3;
        public byte Zone4 => zone4;
        public byte Zone5 => zone5;

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.PanelConfigurationResponse;

        /// <summary>
        /// The five zone bytes in order.
        /// </summary>
        protected override byte[] EncodePayload()
        {
            return new byte[] { zone1, zone2, zone3, zone4, zone5 };
        }
    }
}

/*
 * JSON response reporting a unit's address and name. It has the same payload shape as
 * SetupUnitRequest, but JsonResponse tags it as a response.
 */
#nullable enable
namespace Communication.Zensania.Messages
{
    public class SetupUnitResponse : JsonResponse
    {
        private int address;
        private string name;

        public SetupUnitResponse(Destination d, int address, string name) : base(d)
        {
            this.address = address;
            this.name = name;
        }

        protected override JsonCommandType CommandType => JsonCommandType.SetupUnit;

        public string Name => name;
        public int Address => address;

        protected override object GetPayload()
        {
            return new Payload
            {
                Address = address,
                Name = name
            };
        }

        /// <summary>
        /// Property names become the JSON keys; this class mirrors SetupUnitRequest.Payload field
        /// for field.
        /// </summary>
        public class Payload
        {
            public int Address { get; set; }
            public string Name { get; set; }
        }
    }
}

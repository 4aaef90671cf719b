/*
 * JSON request that sets a unit's address and name. JsonRequest serializes the payload object and
 * adds the cmd key.
 */
#nullable enable
namespace Communication.Zensania.Messages
{
    public class SetupUnitRequest : JsonRequest
    {
        private int address;
        private string name;

        public SetupUnitRequest(Destination d, int address, string name) : base(d)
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
        /// Its property names become the JSON keys, so renaming them changes the encoded message.
        /// </summary>
        public class Payload
        {
            public int Address { get; set; }
            public string Name { get; set; }
        }
    }
}

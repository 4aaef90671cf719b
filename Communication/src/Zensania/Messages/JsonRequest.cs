/*
 * Base for requests whose payload is JSON. Subclasses supply a command type and a payload object;
 * the encoder serializes that object, adds a cmd key and converts the text to bytes.
 */
#nullable enable
using Communication.Zensania.Helpers;
using Newtonsoft.Json.Linq;

namespace Communication.Zensania.Messages
{
    public abstract class JsonRequest : ZensaniaMessage
    {
        public JsonRequest(Destination d) : base(d) { }
        protected abstract JsonCommandType CommandType { get; }
        protected abstract object GetPayload();
        protected sealed override ZensaniaMessageType MessageType => ZensaniaMessageType.Json;
        public override string Type => $"{CommandType}Request";
        public override string Raw => $"JSON: {EncodeToJson()} Binary: {base.Raw}";
        private string EncodeToJson()
        {
            var jObject = JObject.FromObject(GetPayload());
            // Add throws if the payload already yields a property named cmd, so payload classes
            // must not define one.
            jObject.Add("cmd", CommandType.ToCmdString());
            return Json.Serialize(jObject);
        }
        protected sealed override byte[] EncodePayload()
        {
            return EncodeToJson().Bytes();
        }
    }
}

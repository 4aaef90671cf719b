/*
 * Same JSON encoding as JsonRequest, but tagged with the JsonResponse message type. Type is the
 * bare command name, so SetupUnit reports as SetupUnit rather than SetupUnitRequest.
 */
#nullable enable
using Communication.Zensania.Helpers;
using Newtonsoft.Json.Linq;

namespace Communication.Zensania.Messages
{
    public abstract class JsonResponse : ZensaniaMessage
    {
        public JsonResponse(Destination d) : base(d) { }
        protected abstract JsonCommandType CommandType { get; }
        protected abstract object GetPayload();
        protected sealed override ZensaniaMessageType MessageType => ZensaniaMessageType.JsonResponse;
        public override string Type => $"{CommandType}";
        public override string Raw => $"JSON: {EncodeToJson()} Binary: {base.Raw}";
        private string EncodeToJson()
        {
            var jObject = JObject.FromObject(GetPayload());
            // The cmd key is added after the payload properties; a payload property already named
            // cmd makes Add throw.
            jObject.Add("cmd", CommandType.ToCmdString());
            return Json.Serialize(jObject);
        }
        protected sealed override byte[] EncodePayload()
        {
            return EncodeToJson().Bytes();
        }
    }
}

/*
 * Base for panel messages. The encoded payload is one subtype byte followed by the subclass's own
 * bytes, and Type reads Panel: plus the subtype name.
 */
using System;
using System.Linq;

namespace Communication.Zensania.Messages
{
    public abstract class PanelMessage : ZensaniaMessage
    {
        public PanelMessage(Destination d) : base(d)
        {
        }

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.PanelMessage;

        public override string Type => "Panel:" + SubType.ToString();

        protected override byte[] EncodePayload()
        {
            return new byte[] { (byte)SubType }.Concat(GetPayload()).ToArray();
        }

        protected abstract PanelMessageType SubType { get; }
        protected abstract byte[] GetPayload();
    }
}

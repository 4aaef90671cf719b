/*
 * Sends a CodeBlock message carrying a block of bytes behind a two-byte low and high prefix.
 */
using System.Linq;

namespace Communication.Zensania.Messages
{
    public class CodeBlock : ZensaniaMessage
    {
        private readonly byte low;
        private readonly byte high;

        public CodeBlock(Destination d, byte low, byte high, byte [] payload) : base(d)
        {
            this.low = low;
            this.high = high;
            this.Payload = payload;
        }

        public byte[] Payload { get;}

        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.CodeBlock;

        /// <summary>
        /// Encoding puts low first, then high, then the payload bytes. For example, low 16, high 0
        /// and three payload bytes give five bytes in total. A null payload makes Concat throw.
        /// </summary>
        protected override byte[] EncodePayload()
        {
            return new byte[] { this.low, this.high }
                .Concat(this.Payload)
                .ToArray();
        }
    }
}

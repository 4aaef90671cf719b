/*
 * Panel message that echoes a column update. It has the same fields and byte layout as
 * UpdatePanelRequest and differs only in its subtype.
 */
using System.Collections.Generic;
using System.Linq;

namespace Communication.Zensania.Messages
{
    public class UpdatePanelResponse : PanelMessage
    {
        public UpdatePanelResponse(Destination d, int columnIndex, int groupId, int presetId, List<PanelColumnButton> buttonArguments)
            : base(d)
        {
            this.ColumnIndex = columnIndex;
            this.GroupId = groupId;
            this.PresetId = presetId;
            this.ButtonArguments = buttonArguments;
        }

        /// <summary>
        /// Decodes column index, group id, preset id and pair count, then that many argument pairs,
        /// mirroring GetPayload without the subtype byte. Example: {2,1,0,1,7,8} gives column 2,
        /// group 1, preset 0 and one pair (7,8). Fewer than 4 + 2 × count bytes throws.
        /// </summary>
        public UpdatePanelResponse(Destination d, byte[] payload) : base(d)
        {
            ColumnIndex = payload[0];
            GroupId = payload[1];
            PresetId = payload[2];
            byte numButtons = payload[3];
            var list = new List<PanelColumnButton>();
            int curr = 4;
            for (int i = 0; i < numButtons; i++)
            {
                var arg1 = payload[curr++];
                var arg2 = payload[curr++];
                list.Add(new PanelColumnButton(arg1, arg2));
            }
            this.ButtonArguments = list;
        }

        public int ColumnIndex { get; }
        public int GroupId { get; }
        public int PresetId { get; }
        public List<PanelColumnButton> ButtonArguments { get; }

        protected override PanelMessageType SubType => PanelMessageType.UpdatePanelResponse;

        /// <summary>
        /// Each value is cast to one byte, so values above 255 keep only their low eight bits.
        /// </summary>
        protected override byte[] GetPayload() => new byte[] { (byte)ColumnIndex, (byte)GroupId, (byte)PresetId }
            .Concat(new byte[] { (byte)ButtonArguments.Count })
            .Concat(ButtonArguments.SelectMany(arg => new byte[] { (byte)arg.Arg1, (byte)arg.Arg2 }))
            .ToArray();
    }
}

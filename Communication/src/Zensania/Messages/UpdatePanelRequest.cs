/*
 * Panel message that sets one column's group, preset and button arguments. It can be built from
 * values or decoded from bytes, and it encodes to the same layout.
 */
using System.Collections.Generic;
using System.Linq;

namespace Communication.Zensania.Messages
{
    public class UpdatePanelRequest : PanelMessage
    {
        public UpdatePanelRequest(Destination d, int columnIndex, int groupId, int presetId, List<PanelColumnButton> buttonArguments)
            : base(d)
        {
            ColumnIndex = columnIndex;
            GroupId = groupId;
            PresetId = presetId;
            // The list is stored as passed, so later changes to it show up in the encoded payload.
            ButtonArguments = buttonArguments;
        }

        /// <summary>
        /// Reads the layout GetPayload writes, which excludes the subtype byte that PanelMessage
        /// prepends: column index, group id, preset id, pair count, then the pairs. Example:
        /// {0,3,1,2,10,11,12,13} gives column 0, group 3, preset 1 and pairs (10,11), (12,13). The
        /// array needs at least 4 + 2 × count bytes.
        /// </summary>
        public UpdatePanelRequest(Destination d, byte[] payload) : base(d)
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

        protected override PanelMessageType SubType => PanelMessageType.UpdatePanelRequest;

        protected override byte[] GetPayload() => new byte[] { (byte)ColumnIndex, (byte)GroupId, (byte)PresetId }
            .Concat(new byte[] { (byte)ButtonArguments.Count })
            .Concat(ButtonArguments.SelectMany(arg => new byte[] { (byte)arg.Arg1, (byte)arg.Arg2 }))
            .ToArray();
    }
}

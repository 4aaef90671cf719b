/*
 * Decodes and encodes a panel's full layout as a panel message. The layout is held in a PanelState
 * that either constructor fills and both accessors expose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Communication.Zensania.Messages
{
    public class ReadPanelResponse : PanelMessage
    {
        /// <summary>
        /// Layout: column count; for each column, group id, preset id, argument count and that many
        /// argument pairs; preset count; for each preset, button count and button bytes. Example:
        /// {1,2,0,1,4,5,1,2,3,0} gives one column (group 2, preset 0, pair 4,5) and one preset of
        /// Mute, Disabled. A short payload throws, and trailing bytes are ignored.
        /// </summary>
        public ReadPanelResponse(Destination d, byte[] payload) : base(d)
        {
            int curr = 0;
            // Reads the byte at the cursor and advances it, so fields must be read in wire order.
            byte Next() => payload[curr++];

            state = new PanelState();
            byte numColumns = Next();
            for (int i = 0; i < numColumns; i++)
            {
                byte grpId = Next();
                byte presetId = Next();
                byte numArgs = Next();
                var args = new List<PanelColumnButton>();
                for (int j = 0; j < numArgs; j++)
                {
                    byte arg1 = Next();
                    byte arg2 = Next();
                    args.Add(new PanelColumnButton(arg1, arg2));
                }

                var col = new PanelColumn
                {
                    GroupId = grpId,
                    PresetId = presetId,
                    ButtonArguments = args.ToArray()
                };

                state.Columns.Add(col);
            }

            byte numPresets = Next();
            for (int i = 0; i < numPresets; i++)
            {
                byte numButtons = Next();
                var buttons = new List<PanelButtonType>();
                for (int j = 0; j < numButtons; j++)
                {
                    byte func = Next();
                    buttons.Add(PanelHelper.FromButtonByte(func));
                }
                state.Presets.Add(buttons);
            }
        }

        public ReadPanelResponse(Destination d, PanelState state) : base(d)
        {
            this.state = state;
        }

        /// <summary>
        /// These return the state's own lists, so changes made through them alter what GetPayload
        /// writes.
        /// </summary>
        public List<PanelColumn> Columns => state.Columns;
        public List<List<PanelButtonType>> Presets => state.Presets;

        protected override PanelMessageType SubType => PanelMessageType.ReadPanelResponse;

        protected override byte[] GetPayload()
        {
            var zoneBytes = Columns.SelectMany(col =>
            {
                var argBytes = col.ButtonArguments.SelectMany(b => new byte[] { (byte)b.Arg1, (byte)b.Arg2 });
                // Every count and value is cast to one byte, so the encoder writes the same layout
                // that the byte constructor reads.
                var header = new byte[] { (byte)col.GroupId, (byte)col.PresetId, (byte)col.ButtonArguments.Count() };
                return header.Concat(argBytes);
            });

            var presets = Presets.SelectMany(p =>
            {
                return new byte[] { (byte)p.Count() }.Concat(p.Select(b => (byte)b));
            });

            var bytes = new byte[] { (byte)Columns.Count }.Concat(zoneBytes).Concat(new byte[] { (byte)Presets.Count }).Concat(presets);
            return bytes.ToArray();
        }

        private PanelState state;
    }
}

/*
 * Plain data for a panel layout: columns, each with a group, a preset and pairs of button
 * arguments, plus presets holding button types.
 */
using System.Collections.Generic;

namespace Communication.Zensania.Messages
{
    public class PanelState
    {
        /// <summary>
        /// Both lists start empty rather than null, so a decoder can add to them directly.
        /// </summary>
        public List<PanelColumn> Columns { get; set; } = new List<PanelColumn>();
        public List<List<PanelButtonType>> Presets { get; set; } = new List<List<PanelButtonType>>();
    }

    public class PanelColumn
    {
        public int GroupId { get; set; }
        public int PresetId { get; set; }
        public PanelColumnButton[] ButtonArguments { get; set; }
    }

    public class PanelColumnButton
    {
        public int Arg1 { get; }
        public int Arg2 { get; }

        public PanelColumnButton(int arg1, int arg2)
        {
            this.Arg1 = arg1;
            this.Arg2 = arg2;
        }
    }
}

/*
 * Decodes panel button bytes. Values 0 to 4 name fixed button types, and every other value is a
 * function button.
 */
namespace Communication.Zensania.Messages
{
    public class PanelHelper
    {
        public static int? GetFunctionNumber(byte b)
        {
            if (b < 5) return null;
            // Function bytes are offset by 128, so 129 gives function 1 and 130 gives function 2.
            return b - 128;
        }

        public static PanelButtonType FromButtonByte(byte b)
        {
            switch (b)
            {
                case 0:
                    return PanelButtonType.Disabled;
                case 1:
                    return PanelButtonType.VolumeUp;
                case 2:
                    return PanelButtonType.VolumeDown;
                case 3:
                    return PanelButtonType.Mute;
                case 4:
                    return PanelButtonType.Source;
                default:
                    return PanelButtonType.Function;
            }
        }
    }
}

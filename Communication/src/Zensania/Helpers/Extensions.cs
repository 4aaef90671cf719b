using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Communication.Zensania.Helpers
{
    /// <summary>
    /// Conversions the messages use to build their payloads.
    /// </summary>
    public static class Extensions
    {
        public static byte ToByte(this bool value) => value ? (byte)1 : (byte)0;

        public static byte[] Bytes(this string value) => Encoding.ASCII.GetBytes(value);

        public static byte[] NullTermBytes(this string value) => Encoding.ASCII.GetBytes(value + "\0");

        /// <summary>
        /// The command name in snake_case: DspFilterBlock1 gives "dsp_filter_block1".
        /// </summary>
        public static string ToCmdString(this JsonCommandType type) =>
            Regex.Replace(type.ToString(), "(?<!^)([A-Z])", "_$1").ToLowerInvariant();
    }

    public static class Json
    {
        public static string Serialize(JObject jObject) => jObject.ToString(Formatting.None);
    }
}

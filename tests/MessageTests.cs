/*
 * Encodes messages and checks the bytes or JSON they produce, the Type and Raw strings a log
 * shows, and how responses are parsed back from received payloads. Payload strips the frame header
 * so most checks see only the message body, and Json parses that body as ASCII. DspTests reuses
 * both helpers.
 */
using System.Linq;
using System.Text;
using Communication.JsonApi;
using Communication.Zensania;
using Communication.Zensania.Messages;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Framing, JSON, discovery, panel, firmware and status messages, as a caller sends and logs them.
    /// </summary>
    public class MessageTests
    {
        private static readonly Destination Unit = new Destination(1, UnitType.Amp250);

        /// <summary>
        /// The header is five bytes: address, channel, type, then the length's low and high bytes.
        /// </summary>
        internal static byte[] Payload(ZensaniaMessage m) => m.Encode().Skip(5).ToArray();

        internal static JObject Json(ZensaniaMessage m) => JObject.Parse(Encoding.ASCII.GetString(Payload(m)));

        [Fact]
        public void BinaryRequestIsFramed()
        {
            var m = new ReadVolumeRequest(new Destination(1, UnitType.Amp250, ControlChannel.Channel2), 2);

            // 13 (0x0D) is ReadVolumeRequest's place in ZensaniaMessageType; the payload length 1
            // is sent as 1, 0.
            Assert.Equal(new byte[] { 1, 2, 13, 1, 0, 2 }, m.Encode());
            Assert.Equal("ReadVolumeRequest", m.Type);
            Assert.Equal("01-02-0D-01-00-02", m.Raw);
            // Two header bytes plus 254 code bytes make a 256-byte payload, whose length bytes are
            // 0 and 1; this checks the high byte.
            Assert.Equal(new byte[] { 0, 1 }, new CodeBlock(Unit, 0, 1, new byte[254]).Encode().Skip(3).Take(2));
        }

        [Fact]
        public void JsonRequestCarriesFieldsAndCmd()
        {
            var m = new SetupUnitRequest(Unit, 5, "Kitchen");

            // Fields keep their declared order, and cmd comes last in its snake_case form.
            Assert.Equal("{\"Address\":5,\"Name\":\"Kitchen\",\"cmd\":\"setup_unit\"}", Encoding.ASCII.GetString(Payload(m)));
            Assert.Equal((byte)ZensaniaMessageType.Json, m.Encode()[2]);
            Assert.Equal("SetupUnitRequest", m.Type);
            // For JSON messages Type is the class name, not the frame type, and Raw shows the JSON
            // text instead of hex bytes.
            Assert.StartsWith("JSON: {\"Address\":5", m.Raw);
            Assert.Equal("dsp_filter_params_block2", (string)Json(new DspFilterParams(Unit, DspFilterBlock.Block2, 80, "lowpass", 0))["cmd"]);
            Assert.ThrowsAny<System.Exception>(() => new DspMux(Unit, true, "Test_Tone"));
        }

        [Fact]
        public void PingPayloadGivesOneResponsePerGroup()
        {
            // The unit name comes first, then each group as two bytes and a null-terminated name.
            // Each group becomes its own response, on channels numbered from 1 in order.
            var two = Encoding.ASCII.GetBytes("Amp\0\u0003\u0001Zone\0\u0004\u0002Bar\0");
            var responses = PingResponseBuilder.FromPayload(Unit, two).ToList();

            Assert.Equal(new[] { ControlChannel.Channel1, ControlChannel.Channel2 }, responses.Select(r => r.Destination.Channel));
            Assert.Equal(new[] { "Zone", "Bar" }, responses.Select(r => r.Group.Name));
            Assert.True(responses[0].Group.IsMaster && responses[0].Capabilities.CanBeMaster);
            Assert.False(responses[1].Group.IsMaster || responses[1].Capabilities.CanBeMaster);
            Assert.Equal("Amp", responses[1].Name);

            var one = Encoding.ASCII.GetBytes("Amp\0\u0003\u0001Zone\0");
            var single = PingResponseBuilder.FromPayload(Unit, one).Single();
            // With one group the given Destination object itself is reused, and re-encoding gives
            // back exactly the bytes received.
            Assert.Same(Unit, single.Destination);
            Assert.Equal(one, Payload(single));

            // An empty payload still gives one response, with a default name.
            Assert.Equal("Unnamed unit", PingResponseBuilder.FromPayload(Unit, new byte[0]).Single().Name);
        }

        [Fact]
        public void PanelMessagesReadAndWriteTheirLayout()
        {
            var layout = new byte[] { 1, 7, 2, 1, 9, 8, 1, 3, 1, 2, 130 };
            var read = new ReadPanelResponse(Unit, layout);

            Assert.Equal(new[] { PanelButtonType.VolumeUp, PanelButtonType.VolumeDown, PanelButtonType.Function }, read.Presets.Single());
            // The payload leads with the panel sub-type byte; the last byte, 130, lies outside 0
            // to 4, reads as Function and is written back as 5.
            Assert.Equal(new byte[] { (byte)PanelMessageType.ReadPanelResponse }.Concat(layout.Take(10)).Concat(new byte[] { 5 }), Payload(read));
            // Panel messages prefix their sub-type with "Panel:".
            Assert.Equal("Panel:ReadPanelResponse", read.Type);

            // The first three bytes are the column, group and preset; the rest are argument pairs,
            // here (9, 8) and (4, 5).
            var update = new UpdatePanelRequest(Unit, new byte[] { 2, 7, 1, 2, 9, 8, 4, 5 });
            Assert.Equal(new[] { 2, 7, 1 }, new[] { update.ColumnIndex, update.GroupId, update.PresetId });
            Assert.Equal(new[] { 9, 8, 4, 5 }, update.ButtonArguments.SelectMany(b => new[] { b.Arg1, b.Arg2 }));
        }

        [Fact]
        public void CodeBlockFramesLowHighThenCode()
        {
            var m = new CodeBlock(Unit, 0x10, 0x20, new byte[] { 0xAA, 0xBB });

            // The payload is the low byte, the high byte, then the code, so its length is 2 plus
            // the code length.
            Assert.Equal(new byte[] { 1, 0, (byte)ZensaniaMessageType.CodeBlock, 4, 0, 0x10, 0x20, 0xAA, 0xBB }, m.Encode());
        }

        [Fact]
        public void HardwareStatusReadsBtlAndRoundsVolts()
        {
            // Speaker sense bytes 2, 2 read as bridged (Btl), and 24.04 and 23.96 both round to
            // 24.0.
            var m = new HardwareStatusResponse(Unit, new byte[] { 2, 2 }, new[] { 24.04, 23.96 }, 1, 0, "mains", 40, null);

            Assert.True(m.SpeakerSense.Btl);
            Assert.Equal(24.0, m.Volts.Actual);
            var json = Json(m);
            // Newtonsoft writes a byte array as base64, and the cast decodes it back.
            Assert.Equal(new byte[] { 2, 2 }, (byte[])json["Spkr_sns"]);
            Assert.Equal(new[] { 24.0, 24.0 }, json["Volts"].Values<double>());
            Assert.Equal("hardware_status", (string)json["cmd"]);
        }

        [Fact]
        public void BinaryMessagesEncodeTheirFields()
        {
            // The channel byte comes first, then the 16-bit value, low byte first.
            Assert.Equal(new byte[] { 3, 0x34, 0x12 }, Payload(new SetDelayRequest(Unit, 3, 0x1234)));
            Assert.Equal(new byte[] { 3, 0x34, 0x12 }, Payload(new SetDelayResponse(Unit, 3, 0x1234)));
            Assert.Equal(new byte[] { 1 }, Payload(new StoreSettingsResponse(Unit, true)));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, Payload(new PanelConfigurationResponse(Unit, new byte[] { 1, 2, 3, 4, 5 })));
            Assert.Equal(new byte[] { 7, 8, 1 }, Payload(new CodeBlockAck(Unit, 7, 8, 1)));
            // The version string is sent as ASCII with no terminating null.
            Assert.Equal(Encoding.ASCII.GetBytes("v1.2"), Payload(new FirmwareResponse(Unit, "v1.2")));
        }

        [Fact]
        public void ResponsesKeepTheirOwnValuesInJson()
        {
            var delay = Json(new DspDelayResponse(Unit, 10, 20));
            // A response sends the milliseconds it was given, with no conversion.
            Assert.Equal(10, (double)delay["Ms_left"]);
            Assert.Equal(20, (double)delay["Ms_right"]);

            var status = Json(new HardwareStatusResponse(Unit, null, null, null, null, null, null, null));
            // Null arguments are written as JSON nulls, not left out.
            Assert.Equal(JTokenType.Null, status["Stby"].Type);
            Assert.Equal(JTokenType.Null, status["Split"].Type);
        }
    }
}

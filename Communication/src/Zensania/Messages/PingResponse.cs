/*
 * Represents and parses a unit's answer to a ping: its name, group and capabilities.
 * PingResponseBuilder splits a raw payload into a name and zero or more group records. It returns
 * one PingResponse, or one per channel when there are several groups. EncodePayload writes the
 * same layout back, except for responses from GetFakeEnvResponse, which return their stored bytes
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Communication.Zensania.Helpers;

namespace Communication.Zensania.Messages
{
    public class UnitCapabilities
    {
        public bool CanBeMaster { get; set; }
        /// <summary>
        /// Defaults to true; GetBaseCapabilities clears it for Node4 and Node12.
        /// </summary>
        public bool HasDelay { get; set; } = true;
        public bool SupportsDynamicBassLevel { get; set; }
    }

    public class Group
    {
        public Group(int groupId, bool isMaster, string name)
        {
            GroupId = groupId;
            IsMaster = isMaster;
            Name = name;
        }

        /// <summary>
        /// Returns a new instance on each call, with id 0, not master and an empty name.
        /// </summary>
        public static Group NoGroup => new Group(0, false, string.Empty);

        public int GroupId { get; }
        public bool IsMaster { get; }
        public string Name { get; }
    }

    public class PingResponse : ZensaniaMessage
    {
        /// <summary>
        /// Set only by the private constructor. When it is set, it is returned as the payload, and
        /// Name, Group and Capabilities stay null.
        /// </summary>
        private readonly byte[] _payload;
        public static PingResponse GetFakeEnvResponse(Destination d, byte[] payload) => new PingResponse(d, payload);

        private PingResponse(Destination d, byte[] payload) : base(d)
        {
            _payload = payload;
        }

        public PingResponse(Destination d, string name, Group group, UnitCapabilities capabilities) : base(d)
        {
            Name = name;
            Group = group;
            Capabilities = capabilities;
        }

        public string Name { get; private set; }
        public Group Group { get; set; }
        public UnitCapabilities Capabilities { get; set; }
        protected override ZensaniaMessageType MessageType => ZensaniaMessageType.PingResponse;

        protected override byte[] EncodePayload()
        {
            if (_payload != null)
                return _payload;
            // Layout: name, group id, master byte, group name. An id above 255 keeps only its low
            // byte.
            byte grp = (byte)(Group?.GroupId ?? 0);
            // The master byte is 2 when the unit cannot be master, matching the 0x02 flag the
            // parser reads. Otherwise it is IsMaster as a byte, or 0 with no group. Capabilities
            // must not be null here.
            byte isMaster = Capabilities.CanBeMaster ? (Group?.IsMaster.ToByte() ?? (byte)0) : (byte)2;
            byte[] grpName = Group?.Name.NullTermBytes() ?? new byte[1] { 0x00 };
            return Name.NullTermBytes().Concat(new byte[] { grp, isMaster }).Concat(grpName).ToArray();
        }
    }

    public static class PingResponseBuilder
    {
        private const byte NameTerminator = 0x00;

        /// <summary>
        /// An empty payload gives an unnamed unit. No terminator means the whole payload is the
        /// name; a name with no group record gives a unit with no group. Several groups give one
        /// response per channel.
        /// </summary>
        public static IEnumerable<PingResponse> FromPayload(Destination d, byte[] payload)
        {
            var response = new List<PingResponse>();

            if (!payload.Any())
            {
                response.Add(GetBaseResponse(d));
                return response;
            }

            if (!payload.Contains(NameTerminator))
            {
                string name = Encoding.ASCII.GetString(payload);
                response.Add(GetBaseResponse(d, name));
                return response;
            }

            int nameTerminatorAddress = Array.IndexOf(payload, NameTerminator);
            var unitName = Encoding.ASCII.GetString(payload, 0, nameTerminatorAddress);

            var groups = ParseGroups(payload, nameTerminatorAddress + 1);
            // No complete group record: the unit is still reported, with no group.
            if (!groups.Any())
            {
                response.Add(GetBaseResponse(d, unitName));
                return response;
            }
            // With one group, the original destination is kept and no channel is set.
            if (groups.Count() == 1)
            {
                var capabilities = GetBaseCapabilities(d.Type);
                capabilities.CanBeMaster = groups.First().Item2;
                response.Add(new PingResponse(d, unitName, groups.First().Item1, capabilities));
                return response;
            }

            for (int i = 0; i < groups.Count(); i++)
            {
                // Each group gets its own destination, with Channel set to its position plus one:
                // the first group goes to channel 1 and the second to channel 2.
                var newDes = new Destination(d);
                newDes.Channel = (ControlChannel)(i + 1);
                var capabilities = GetBaseCapabilities(d.Type);
                capabilities.CanBeMaster = groups[i].Item2;
                response.Add(new PingResponse(newDes, unitName, groups[i].Item1, capabilities));
            }

            return response;
        }

        private static List<(Group, bool)> ParseGroups(byte[] buffer, int startIndex)
        {
            // Finds the terminator of the record that starts at from. The search begins at from+2,
            // so the id and flag bytes may themselves be 0x00. Returns -1 when fewer than three
            // bytes remain or no terminator follows.
            int nextEnd(int from)
            {
                if (from + 2 >= buffer.Length)
                    return -1;
                return Array.IndexOf(buffer, NameTerminator, from + 2);
            }

            // group id - master flag (0x01 master, 0x02 can never be master) - name terminated by 0x00

            var groupsList = new List<(Group, bool)>();

            int groupAddressAddress = startIndex;
            int grpEndAddr = nextEnd(groupAddressAddress);
            // Example: after the name, bytes {3, 1, 'Z', 0} give group 3, master, able to be
            // master, named Z. The next start is past the end, so the loop stops. A trailing
            // record without a terminator is dropped.
            while (grpEndAddr != -1)
            {
                byte grpId = buffer[groupAddressAddress];
                bool isMaster = buffer[groupAddressAddress + 1] == 0x01;
                // Any flag other than 0x02, including 0x00, leaves the group able to become
                // master.
                bool canBeMaster = buffer[groupAddressAddress + 1] != 0x02;
                // The name length is the terminator position minus the record start minus the two
                // header bytes, so a terminator right after the flag gives an empty name.
                string name = Encoding.ASCII.GetString(buffer, groupAddressAddress + 2, grpEndAddr - groupAddressAddress - 2);

                groupsList.Add((new Group(grpId, isMaster, name), canBeMaster));

                groupAddressAddress = grpEndAddr + 1;
                grpEndAddr = nextEnd(groupAddressAddress);
            }

            return groupsList;
        }

        /// <summary>
        /// Responses built here have no group and CanBeMaster false, so encoding them writes master
        /// byte 2.
        /// </summary>
        private static PingResponse GetBaseResponse(Destination destination, string name = "Unnamed unit")
        {
            var unitCapabilities = GetBaseCapabilities(destination.Type);
            return new PingResponse(destination, name, Group.NoGroup, unitCapabilities);
        }

        /// <summary>
        /// Starts from the UnitCapabilities defaults: not able to be master, delay present, no
        /// dynamic bass level. The unit type only switches delay off or dynamic bass on.
        /// </summary>
        private static UnitCapabilities GetBaseCapabilities(UnitType type)
        {
            var unitCapabilities = new UnitCapabilities();
            if (type == UnitType.Node4)
            {
                unitCapabilities.HasDelay = false;
            }
            if (type == UnitType.Node12)
            {
                unitCapabilities.HasDelay = false;
            }
            if (type == UnitType.Amp250 || type == UnitType.Amp500 || type == UnitType.Amp120)
            {
                unitCapabilities.SupportsDynamicBassLevel = true;
            }

            return unitCapabilities;
        }
    }
}

// Stand-in for System.Management's WMI query over Win32_PnPEntity: answers from the device file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using WindowsDevices;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string scope, string query)
        {
            this.query = query;
        }

        /// <summary>
        /// The devices that meet the query's WHERE Name="value" condition, case ignored as WQL does.
        /// </summary>
        public ManagementBaseObject[] Get()
        {
            // Unlike WQL, this stub honours only one double-quoted equality in WHERE and ignores
            // the queried class, the selected properties and the scope.
            var where = Regex.Match(this.query, "WHERE\\s+(\\w+)\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return DeviceTable.Read()
                .Select(columns => new ManagementBaseObject(columns))
                .Where(device => !where.Success || string.Equals(
                    device[where.Groups[1].Value].ToString(), where.Groups[2].Value, StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementBaseObject(string[] columns)
        {
            this.properties["ClassGuid"] = columns[0];
            this.properties["DeviceID"] = columns.Length > 1 ? columns[1] : "";
            this.properties["Caption"] = columns.Length > 2 ? columns[2] : "";
        }

        public object this[string propertyName] => this.properties[propertyName];
    }
}

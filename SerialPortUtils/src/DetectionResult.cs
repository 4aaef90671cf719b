/*
 * Holds a port name with its display description, equal by value on both fields so port lists can
 * be compared.
 */
using System;

namespace SerialPortUtils
{
    public class DetectionResult
    {
        public string Port { get; }
        public string Description { get; }

        public override bool Equals(object obj)
        {
            DetectionResult s = obj as DetectionResult;
            return s != null && Port.Equals(s.Port) && Description.Equals(s.Description);
        }

        public override int GetHashCode()
        {
            // Hashing the port alone stays consistent with Equals.
            return Port.GetHashCode();
        }

        public DetectionResult(string port, string description)
        {
            Port = port;
            Description = description;
        }
    }
}

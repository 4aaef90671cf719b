using System;

namespace Communication.Audio
{
    public enum EqualizerType
    {
        LowShelf,
        HighShelf,
        Peaking,
        Lowpass,
        Highpass,
    }

    public static class EqualizerTypeHelper
    {
        /// <summary>
        /// The member of that name, case ignored; an unknown name throws.
        /// </summary>
        public static EqualizerType FromString(string name)
        {
            foreach (var type in Enum.GetValues<EqualizerType>())
            {
                if (string.Equals(type.ToString(), name, StringComparison.OrdinalIgnoreCase)) return type;
            }
            throw new ArgumentException($"Unknown equalizer type: {name}");
        }
    }
}

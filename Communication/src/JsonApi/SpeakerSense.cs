/*
 * Plain data holder: Left and Btl are bools, while Right may be null.
 */
namespace Communication.JsonApi
{
    public class SpeakerSense
    {
        public bool Left { get; set; }

        public bool? Right { get; set; }

        public bool Btl { get; set; }
    }
}

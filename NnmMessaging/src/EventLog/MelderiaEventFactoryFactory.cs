using System.IO;

namespace NnmMessaging.EventLog
{
    /// <summary>
    /// Picks the event parser for a log file from the file header at the stream's position.
    /// </summary>
    public static class MelderiaEventFactoryFactory
    {
        /// <summary>
        /// Reads the file header and returns the factory of its encoder version, with the stream
        /// after the header; null when no parser knows that version.
        /// </summary>
        public static MelderiaEventFactory GetEventParser(Stream s)
        {
            MelderiaEvLgFileHeader header = new MelderiaEvLgFileHeader();
            header.Decode(s);

            switch (header.EncoderVersion)
            {
                case MelderiaEventFactoryVersion1.EV_LG_ENCODER_VERSION:
                    return new MelderiaEventFactoryVersion1();
                default:
                    return null;
            }
        }
    }
}

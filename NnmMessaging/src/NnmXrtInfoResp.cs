/*
 * Network reply carrying the Xrt version, a key, a reboot count and a talkpath count. Decode reads
 * the base fields first and then these fields in a fixed order. Any change to that order must
 * match the sender.
 */
using System.IO;
using NnmMessaging.Util.Xrt;
using Trident;

namespace NnmMessaging
{
    public class NnmXrtInfoResp: MelderiaNetMsg
    {
        public const int OP_CODE = 67;
        public override int OpCode { get { return OP_CODE; } }

        private enum VersionType { A, B, C, D, R };
        private long XrtVersion;
        /// <summary>
        /// D is kept as the version type if Decode is never called.
        /// </summary>
        private VersionType XrtVersionType = VersionType.D;
        public string MelderiaKey = "";
        public ulong MelderiaReboots;
        public int MelderiaVersionTyepNum;
        public int AdccNoTalkpaths;

        public override void Decode(Stream s)
        {
            base.Decode(s);
            XrtVersion = (long)ByteShift.GetUint64(s);
            MelderiaKey = StringByteShift.GetString(s);
            MelderiaReboots = ByteShift.GetUint64(s);
            AdccNoTalkpaths = ByteShift.GetUint16(s);
            XrtVersionType = (VersionType)s.ReadByte();
        }

        public string GetMelderiaVersion
        {
            // The version type's enum name, such as D, is written directly before the text that
            // XrtVersionParser produces.
            get { return string.Format("{0}{1}", this.XrtVersionType, new XrtVersionParser(XrtVersion).ToString()); }
        }

        /// <summary>
        /// Maps 1 to "0A" and 2 to "1". Every other value, including 0 and negative numbers, maps
        /// to "0".
        /// </summary>
        public static string ConvertVersionMinor(int p)
        {
            string minor = "";
            switch(p)
            {
                case 1:
                    minor = "0A";
                    break;
                case 2:
                    minor = "1";
                    break;
                default:
                    minor = "0";
                    break;
            }
            return minor;
        }
    }
}

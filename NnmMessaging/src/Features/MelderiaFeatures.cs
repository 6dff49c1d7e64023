/*
 * Decodes feature data: a 32-bit network id, an enabled byte where only exactly 1 counts, and a
 * 16-bit talk-path count.
 */
using System.IO;
using Trident;

namespace NnmMessaging.Features
{
    public class MelderiaFeatures
    {
        public int NetworkId = -1;
        public bool IsNetworkEnabled = false;
        public int NoTalkPaths = 0;

        public void Decode(Stream s)
        {
            NetworkId = (int)ByteShift.GetUint32(s);
            IsNetworkEnabled = (s.ReadByte() == 1) ? true : false;
            NoTalkPaths = ByteShift.GetUint16(s);
        }
    }
}

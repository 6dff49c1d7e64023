/*
 * Reads the basic fixed header of an OTA file: two one-byte version numbers, a 16-bit build number
 * and a 32-bit file size. The file type is handed in by the caller.
 */
using System.IO;
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
    public class TridentFileHeader
    {
        private const int TRIDENT_FILE_HEADER_LEN = 9;

        protected int fileType;
        protected int majorVersion;
        protected int minorVersion;
        protected int buildVersion;
        protected long fileSize;

        public long FileSize
        {
            get
            {
                return fileSize;
            }
        }

        public virtual int Length
        {
            get
            {
                // Counts nine bytes, one more than the eight Decode reads, which leaves room for
                // the fileType byte that Decode takes as an argument.
                return TRIDENT_FILE_HEADER_LEN;
            }
        }

        public virtual void Decode(int fileType, Stream stream)
        {
            this.fileType = fileType;
            majorVersion = stream.ReadByte();
            minorVersion = stream.ReadByte();
            buildVersion = ByteShift.GetUint16(stream);
            fileSize = ByteShift.GetUint32(stream);
        }
    }
}

/*
 * Extends the basic OTA header with a one-byte OTA file type, a 32-bit file CRC and a 16-bit
 * header CRC, all read after the base fields. CalculateFileHeaderCrc rebuilds the header bytes
 * from the decoded fields so the result can be compared with FileHeaderCrc.
 */
using System.Linq;
using System.IO;
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
    public class TridentFileHeaderEnhanced : TridentFileHeader
    {
        private const int ENHANCED_TRIDENT_FILE_HEADER_LEN = 16;

        private int otaFileType;
        private long fileCrc;
        private int fileHeaderCrc;

        public int FileHeaderCrc
        {
            get
            {
                return fileHeaderCrc;
            }
        }

        public override int Length
        {
            get
            {
                // Sixteen bytes in all: the base header's nine plus 1 + 4 + 2 for the added
                // fields.
                return ENHANCED_TRIDENT_FILE_HEADER_LEN;
            }
        }

        public long FileCrc
        {
            get
            {
                return fileCrc;
            }
        }

        public int CalculateFileHeaderCrc()
        {
            // Covers 14 bytes, which is every header field except the stored header CRC itself,
            // written in the same order and widths in which they are read.
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte) fileType);
            ms.WriteByte((byte)majorVersion);
            ms.WriteByte((byte)minorVersion);
            ByteShift.PutUint16(buildVersion, ms);
            ByteShift.PutUint32(fileSize, ms);
            ms.WriteByte((byte) otaFileType);
            ByteShift.PutUint32(fileCrc, ms);
            return ByteShift.GetCrc16CCITT(ms.ToArray());
        }

        public override void Decode(int fileType, Stream stream)
        {
            base.Decode(fileType, stream);
            otaFileType = stream.ReadByte();
            fileCrc = ByteShift.GetUint32(stream);
            fileHeaderCrc = ByteShift.GetUint16(stream);
        }
    }
}

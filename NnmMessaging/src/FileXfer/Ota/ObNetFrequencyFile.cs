/*
 * Network frequency file that decodes the base file content and then reads a network id.
 */
using System.IO;

using NnmMessaging;
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
    public class ObNetFrequencyFile : ObOtaFile
    {
        public const int FILE_TYPE = 2;

        TridentFileHeader fileHeader = new TridentFileHeader();
        public override TridentFileHeader FileHeader { get { return fileHeader; } }

        public override int FileType { get { return FILE_TYPE; } }

        private int fileNetworkId;
        public int FileNetworkId { get { return fileNetworkId; } }

        protected override void DecodeFileHeader(Stream stream)
        {
            fileHeader.Decode(FileType, stream);
        }

        public override void Decode(Stream stream)
        {
            base.Decode(stream);
            // Keeps the top 12 bits of the 16-bit value: for example, 0x1234 shifted right by 4
            // gives 0x123.
            fileNetworkId = (ByteShift.GetUint16(stream) >> 4);
        }
    }
}

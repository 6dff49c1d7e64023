/*
 * Firmware file of type 1 that owns one TridentFileHeader; DecodeFileHeader fills it using this
 * file's type, and Decode adds nothing to the base class's decoding.
 */
using System.IO;
using NnmMessaging;

namespace NnmMessaging.FileXfer.Ota
{
    public class ObFirmwareFileMatrix : ObFirmwareFile
    {
        public const int FILE_TYPE = 1;
        public override int FileType
        {
            get
            {
                return FILE_TYPE;
            }
        }
        /// <summary>
        /// Created once and filled in place by DecodeFileHeader, so FileHeader returns the same
        /// object before and after decoding.
        /// </summary>
        private TridentFileHeader fileHeader = new TridentFileHeader();
        public override TridentFileHeader FileHeader
        {
            get
            {
                return fileHeader;
            }
        }
        protected override void DecodeFileHeader(Stream stream)
        {
            fileHeader.Decode(this.FileType, stream);

            return;
        }
        public override void Decode(Stream stream)
        {
            base.Decode(stream);
        }
    }
}

using Trident;
using System.IO;


namespace NnmMessaging.FileXfer.Ota
{
    public class ObOtaFileFactory
    {
        /// <summary>
        /// Consumes the type byte, then lets the chosen file decode the rest of the stream. Returns
        /// null for an unknown type, and for an empty stream, where ReadByte gives -1.
        /// </summary>
        public ObOtaFile Read(Stream stream)
        {
            // Read the file type byte from the start of the file stream
            int fileType = stream.ReadByte();

            ObOtaFile otaFile = null;
            // Create the correct FUF type based on the file type byte
            switch (fileType)
            {
                case 1:
                    otaFile = new ObFirmwareFileMatrix();
                    break;
                case 10:
                    otaFile = new ObFirmwareFileMatrixEnhanced();
                    break;
                case 17:
                    otaFile = new ObFirmwareFileParadise();
                    break;
                case 2:
                    otaFile = new ObNetFrequencyFile();
                    break;
            }

            // process the file if it could be read
            if (otaFile != null)
            {
                otaFile.Decode(stream);
            }
            return otaFile;
        }
    }
}

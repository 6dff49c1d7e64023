/*
 * Inherits all of ObFirmwareFileEnhanced's behavior and only reports file type 10.
 */
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
    public class ObFirmwareFileMatrixEnhanced : ObFirmwareFileEnhanced
    {
        new public const int FILE_TYPE = 10;

        public override int FileType
        {
            get
            {
                return FILE_TYPE;
            }
        }
        public ObFirmwareFileMatrixEnhanced()
        {
        }
    }
}

/*
 * Enhanced firmware file variant set apart only by reporting file type 17.
 */
namespace NnmMessaging.FileXfer.Ota
{
    public class ObFirmwareFileParadise : ObFirmwareFileEnhanced
    {
        public const int FILE_TYPE = 17;
        public override int FileType { get { return FILE_TYPE; } }
    }
}

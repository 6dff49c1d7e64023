/*
 * Marks OTA files that hold firmware; it adds no members of its own.
 */
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
	public abstract class ObFirmwareFile : ObOtaFile
	{
	}
}

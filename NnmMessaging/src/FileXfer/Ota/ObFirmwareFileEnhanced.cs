using System.IO;
using Trident;

namespace NnmMessaging.FileXfer.Ota
{
	public abstract class ObFirmwareFileEnhanced : ObFirmwareFile
	{
		/// <summary>
		/// The header object is created once, so decoding again overwrites the same instance.
		/// </summary>
		TridentFileHeaderEnhanced enhFileHeader = new TridentFileHeaderEnhanced();
		long calculatedFileCrc;

		public override TridentFileHeader FileHeader
		{
			get { return enhFileHeader; }
		}

		/// <summary>
		/// The header CRC is checked first; the file CRC is compared only if it passes.
		/// </summary>
		public bool IsAllCrcValid()
		{
			return this.IsValidFileHeaderCrc() && this.IsValidFileCrc();
		}

		public bool IsValidFileHeaderCrc()
		{
			// the file header contains the file header crc which needs to be used to validate the whole file header
			int calculatedFileHeaderCrc = enhFileHeader.CalculateFileHeaderCrc();
			return enhFileHeader.FileHeaderCrc == calculatedFileHeaderCrc;
		}

		public bool IsValidFileCrc()
		{
			return enhFileHeader.FileCrc == calculatedFileCrc;
		}

		protected override void DecodeFileHeader(Stream stream)
		{
			enhFileHeader.Decode(FileType, stream);
		}

		/// <summary>
		/// The file CRC covers only the bytes after the header, up to end of stream.
		/// </summary>
		public override void Decode(Stream stream)
		{
			base.Decode(stream);

			// read the whole file so we can calculate a crc
			MemoryStream ms = new MemoryStream();
			int bufLen = 0;
			byte[] buf = new byte[1024 * 32];

			// Reads until Read returns 0, which also covers streams whose length is unknown.
			while ((bufLen = stream.Read(buf, 0, buf.Length)) > 0)
			{
				ms.Write(buf, 0, bufLen);
			}

			// calculate the file crc
			calculatedFileCrc = ByteShift.GetCrc32(ms.ToArray());
		}
	}
}

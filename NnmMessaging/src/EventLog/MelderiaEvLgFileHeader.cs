using System.IO;
using Trident;


namespace NnmMessaging.EventLog
{
	/// <summary>
	/// The type of the event log file (event_log_nnn.log).
	/// 4 bytes that are always 0xDA7ABA53 then one byte that is the encoder version (all 5 are in the file hdr)
	/// </summary>
	public class MelderiaEvLgFileHeader
	{
		private const uint EVENT_LOG_FILE_HEADER_MAGIC_NUMBER = 0xDA7ABA53;
		public const int EV_LG_FILE_HEADER_LEN = 5;
		
		public int 	EncoderVersion {get;set;}
			
		public MelderiaEvLgFileHeader()
		{
		}
	
		public void Decode(Stream ips) 
		{	
			long magic = ByteShift.GetUint32( ips );
			if (magic  == EVENT_LOG_FILE_HEADER_MAGIC_NUMBER) {
				// If the stream ends after the magic, ReadByte gives -1 here.
				EncoderVersion = ips.ReadByte();			
			}
			// else treat as encoder version 0 file, which has no header
			else
				EncoderVersion = 0;
		}


		public void Encode(Stream os) 
		{	
			// Version 0 writes no header at all, matching files that Decode treats as headerless.
			if (EncoderVersion > 0) {
				ByteShift.PutUint32(EVENT_LOG_FILE_HEADER_MAGIC_NUMBER, os);
				os.WriteByte((byte) EncoderVersion);
			}
		}
	}
}

/*
 * Event-log record of type 0x1002 that reports a status code, a site identifier, a file count and
 * a disk size, and renders them as translated text. EncodeBody and DecodeBody must keep the same
 * order and widths: a 16-bit status, a string, a 24-bit count and a 64-bit size.
 */
using System.Text;
using System.IO;
using Trident;
using NnmMessaging;

namespace NnmMessaging.EventLog
{
	/// <summary>
	/// Description of AdccAtrStatus.
	/// </summary>
	public class AdccAtrStatus : MelderiaEvent
	{
		public const int			EV_TYPE = 0x1002;

		public const int			STATUS_OK = 0;
		public const int			STATUS_LIMIT_REACHED = 1;
		
		public int status = 0;
		public string siteId = "";
		public int fileCount;
		public ulong diskSize;

		public override string Details {
			get {
				// A status other than the two known codes leaves the prefix empty, so only the
				// counts line appears.
				string ry = "";
				if (status == STATUS_OK) {
					ry = Translator.Lang.Get("@AdccAtrStatus_KEY_1");
				} else if (status == STATUS_LIMIT_REACHED) {
					ry = Translator.Lang.Get("@AdccAtrStatus_KEY_2");
				}
				ry += string.Format(Translator.Lang.Get("@AdccAtrStatus_KEY_3"), fileCount, diskSize);
				return ry;
			}
		}

		public override void EncodeBody(Stream os) 
		{
			ByteShift.PutUint16(status, os);
			StringByteShift.PutString(siteId, os);
			ByteShift.PutUint24InBuf(fileCount, os);
			ByteShift.PutUint64(diskSize, os);
		}
		
		public override void DecodeBody(Stream ios) 
		{
			status = ByteShift.GetUint16(ios);
			siteId = StringByteShift.GetString(ios);
			fileCount = ByteShift.GetUint24FromBuf(ios);
			diskSize = ByteShift.GetUint64(ios);
		}

		public override int EventType {
			get {
				return AdccAtrStatus.EV_TYPE;
			}
		}

		public override string Title {
			get {
				return Translator.Lang.Get("@AdccAtrStatus_KEY_4");
			}
		}
		
		public AdccAtrStatus()
		{
		}
	}
}

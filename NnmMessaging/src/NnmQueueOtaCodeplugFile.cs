using System.IO;
using System.Text;
using NnmMessaging;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Requests that a file in the site codeplug partition be uploaded to the radios.
	/// </summary>
	public class NnmQueueOtaCodeplugFile : MelderiaNetMsg
	{
		public const int OP_CODE = 167;
		public string fileName = "";

		public NnmQueueOtaCodeplugFile()
		{
		}

		public override void Encode(Stream s) 
		{
			// Len is the name length plus one; it must match what StringByteShift.PutString
			// writes.
			Len = fileName.Length + 1;
			base.Encode(s);
			StringByteShift.PutString(fileName, s);
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			fileName = StringByteShift.GetString(s);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}

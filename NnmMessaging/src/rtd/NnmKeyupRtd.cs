using System.IO;
using Trident;
using NnmMessaging;

namespace NnmMessaging.rtd
{
	/// <summary>
	/// Description of NnmKeyupRtd.
	/// </summary>
	public class NnmKeyupRtd : MelderiaRtdMsg
	{
		public const int OP_CODE = 0x46;	// M70
		
		// Assigned by the call controller (GTG).
		public Tuuid SessionId = new Tuuid();
		
		// The source of the transmission (or key up/key down)
		public int 		SourceId;

		public override void Encode(Stream os)
		{
		    Len = 19;
			base.Encode(os);
			
			SessionId.Encode(os);
			ByteShift.PutUint24InBuf(SourceId, os);
		}
		
		public override void Decode(Stream ios)
		{
			base.Decode(ios);
			SessionId.Decode(ios);
               SourceId = ByteShift.GetUint24FromBuf(ios);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
	
	public class NnmUnkeyRtd : NnmKeyupRtd
	{
		public const int OP_CODE = 0x47; // m71
		
		override public int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}

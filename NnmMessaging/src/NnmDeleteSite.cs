/*
 * Message, opcode 20, whose body is a site's 16-byte UID.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmDeleteSite.
	/// </summary>
	public class NnmDeleteSite : MelderiaNetMsg
	{
		public const int OP_CODE = 20;
		
		public Tuuid UID = new Tuuid();
		
		public NnmDeleteSite()
		{
		}
		
		public NnmDeleteSite(MelderiaSite site)
		{
			// The UID byte array is assigned by reference, so the message and the site share it.
			UID.val = site.UID.val;
		}
		
		public override void Encode(Stream s) 
		{
			Len = 16;
			base.Encode(s);
			UID.Encode(s);
		}
		
		/// <summary>
		/// This overload takes the message id and flags as arguments and reads only the UID from
		/// the stream.
		/// </summary>
		public virtual void Decode(Tuuid messageId, int flags, Stream s) 
		{
			base.Decode(messageId, flags);
			UID.Decode(s);
		}

		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}

/*
 * Message, opcode 83, with a two-byte body naming a source site number and a destination site
 * number.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Description of NnmCopySuReg.
	/// </summary>
	public class NnmCopySuReg : MelderiaNetMsg
	{
		public const int OP_CODE = 83;
		
		public int FromSite;
		public int ToSite;
		
		public NnmCopySuReg()
		{
		}
		
		public override void Encode(Stream s) 
		{
			Len = 2;
			base.Encode(s);
			// Each site number is truncated to one byte, which matches the fixed Len of 2.
			s.WriteByte((byte)FromSite);
			s.WriteByte((byte)ToSite);
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			FromSite = s.ReadByte();
			ToSite = s.ReadByte();
		}
		
		public override int OpCode {
			get {
				return OP_CODE;
			}
		}
	}
}

/*
 * Response message, opcode 0x7D, decoded by reading the base header and then passing the rest of
 * the stream to a features object.
 */
using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging.Features
{
	/// <summary>
	/// Description of NnmFeaturesResp.
	/// </summary>
	public class NnmFeaturesResp : MelderiaNetMsg
	{
		public const int OP_CODE = 0x7D;
		public MelderiaFeatures features = new MelderiaFeatures();
		
		public NnmFeaturesResp()
		{
		}
		
		public override void Decode(Stream s) 
		{
			base.Decode(s);
			features.Decode(s);
		}
		
		public override int OpCode {
			get {
				return OP_CODE;
			}

		}
	}
}

using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Request the site name for a given userid
	/// </summary>
	public class NnmFindUserRequest : MelderiaNetMsg
	{
		public const int OP_CODE = 168;

		private int userId;
		public int UserId
		{
			get { return this.userId; }
			set
			{
				this.userId = value;
			}
		}

		public NnmFindUserRequest()
		{
		}

		public NnmFindUserRequest(int userId)
		{
			this.userId = userId;
		}

		public override void Encode(Stream s)
		{
			//the length of a userid is 3 bytes
			Len = 3;

			base.Encode(s);

			// The id must fit in 24 bits (0 to 16777215).
			ByteShift.PutUint24InBuf(this.userId, s);
		}

		public override void Decode(Stream s)
		{
			base.Decode(s);

			this.userId = ByteShift.GetUint24FromBuf(s);
		}

		public override int OpCode
		{
			get { return OP_CODE; }
		}
	}
}

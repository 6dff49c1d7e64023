using System;
using System.IO;
using Trident;

namespace NnmMessaging
{
	/// <summary>
	/// Reply to NnmFindUserRequest: the user id and the name of the site that holds the user
	/// </summary>
	public class NnmFindUserResponse : MelderiaNetMsg
	{
		public const int OP_CODE = 169;

		public int UserId;
		public String SiteName = "";

		public NnmFindUserResponse()
		{
		}

		public override void Decode(Stream s)
		{
			base.Decode(s);

			this.UserId = ByteShift.GetUint24FromBuf(s);
			this.SiteName = StringByteShift.GetString(s);
		}

		public override int OpCode
		{
			get { return OP_CODE; }
		}
	}
}

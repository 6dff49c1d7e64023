using System;
using System.IO;
using NnmMessaging.UserRole;

namespace NnmMessaging.auth
{
	/// <summary>
	/// The role reply has two layouts. A leading 255 marks a versioned body; any other first byte
	/// is the length prefix of a role name string.
	/// </summary>
	public class NnmSignedUserRoleResp : MelderiaNetMsg
	{
		public const int OP_CODE = 123;
		private const int MAGIC_NUMBER = 255;
		/// <summary>
		/// Stays 0 when the legacy layout is decoded.
		/// </summary>
		private int Version;
		/// <summary>
		/// Left as MONITOR when a versioned body carries a version other than 1.
		/// </summary>
		public UserRolesEnum AccessUserRole = UserRolesEnum.MONITOR;

		public override int OpCode {
			get { return OP_CODE; }
		}

		public override void Decode(Stream s)
		{
			base.Decode(s);

			int firstByte = s.ReadByte();

			// Since the very first version I released for this change was 255, we'll use that as the "magic number" to let us know this message is version controlled.
			// This won't break the original implementation, so there's no need to create a new op code, and it will be decipherable by older versions.
			if (firstByte == NnmSignedUserRoleResp.MAGIC_NUMBER)
			{
				// at this point, just add however many bytes you need to decode your changes.
				this.Version = s.ReadByte();

				// Versions other than 1 read nothing further and keep the default role.
				if (this.Version == 1)
				{
					AccessUserRole = (UserRolesEnum)s.ReadByte();
				}
			}
			else
			{
				// Old method of decoding
				MemoryStream ms = new MemoryStream();
				// The length byte is written back so the small-string reader sees a complete
				// length-prefixed string. For example, 5 followed by five characters.
				ms.WriteByte((byte)firstByte);
				byte[] buf = new byte[firstByte];
				s.Read(buf, 0, buf.Length);
				ms.Write(buf, 0, buf.Length);
				ms.Seek(0, SeekOrigin.Begin);
				String saltedPhrase = StringByteShift.GetSmallStringFromBuf(ms);
				AccessUserRole = UserRoleConverter.GetRoleFromUsEngString(saltedPhrase);

			}



		}
	}
}

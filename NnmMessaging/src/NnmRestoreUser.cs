/*
 * Message 138 carrying one unit record: the record constructor encodes it to bytes at once, and
 * Encode writes its 24-bit id, the 16-bit byte count, then those bytes.
 */
using System.IO;
using Trident;
using NnmMessaging;

namespace NnmMessaging
{
    public class NnmRestoreUser : MelderiaNetMsg
    {
        public const int OP_CODE = 138;

        private int userId;
        private int userLen;
        private byte[] user;

        /// <summary>
        /// Leaves user null; Encode reads user, so only the record-taking constructor prepares a
        /// message that can be encoded.
        /// </summary>
        public NnmRestoreUser()
        {
        }

        public NnmRestoreUser(MelderiaUnitRecord r)
        {
            MemoryStream s = new MemoryStream();
            r.Encode(s);
            user = s.ToArray();
            userLen = user.Length;
            userId = r.Id;
        }

        public override void Encode(Stream s)
        {
            Len = user.Length + 5;  // includes 3 byte user ID and 2 byte user record length
            base.Encode(s);

            ByteShift.PutUint24InBuf(userId, s);
            ByteShift.PutUint16(userLen, s);
            s.Write(user, 0, userLen);
        }

        public override int OpCode
        {
            get
            {
                return NnmRestoreUser.OP_CODE;
            }
        }
    }
}

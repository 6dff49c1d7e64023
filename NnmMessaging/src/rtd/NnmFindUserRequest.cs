/*
 * Asks for one user by id. The body is the id as three bytes; set it through the constructor or
 * UserId before Encode, and Decode restores it.
 */
using System.IO;

namespace NnmMessaging.rtd
{
    public class NnmFindUserRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 168;

        /// <summary>
        /// Backing field for UserId; Encode and Decode read and write it directly.
        /// </summary>
        int userId;

        public int UserId
        {
            get { return userId; }
            set { userId = value; }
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
            // Len 3 matches the single three-byte id written below.
            Len = 3;
            base.Encode(s);

            Trident.ByteShift.PutUint24InBuf(userId, s);
        }


        public override void Decode(Stream s)
        {
            base.Decode(s);

            userId = Trident.ByteShift.GetUint24FromBuf(s);

        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }

    }
}

/*
 * Message, opcode 0x83, whose whole body is a byte array of length Len, sent and received
 * unchanged.
 */
#region Using directives

using System.IO;
using Trident;

#endregion
namespace NnmMessaging.auth
{
    /// <summary>
    /// Description of NnmUserRolesResp.
    /// </summary>
    public class NnmUserRolesResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x83; //131
        public byte[] users;

        public override void Encode(Stream s)
        {
            // Len must be set from the array before base.Encode writes the header.
            Len = users.Length;
            base.Encode(s);
            s.Write(users, 0, users.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Decode sizes the buffer from the Len read by the base header.
            users = new byte[Len];
            s.Read(users, 0, users.Length);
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

/*
 * Message with opcode 0x8B that names a user by id. The id is set directly or taken from a
 * MelderiaUnitRecord, and Encode writes it as three big-endian bytes.
 */
using System.IO;


namespace NnmMessaging
{
     public class NnmRemoveUser : MelderiaNetMsg
     {
         public const int OP_CODE = 0x8B;
         public int userId;

         public NnmRemoveUser()
         {
             
         }

         public NnmRemoveUser(MelderiaUnitRecord r)
         {
             userId = r.Id;
         }
         public override void Encode(Stream s)
         {
             // Len is 3, the number of bytes PutUint24InBuf writes after base.Encode.
             Len = 3;
             base.Encode(s);
             Trident.ByteShift.PutUint24InBuf(userId, s);
         }

         public override int OpCode
         {
             get { return OP_CODE; }
         } 
    }
}

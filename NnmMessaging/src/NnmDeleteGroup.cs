/*
 * Message with opcode 25 that names a group by its id. The id can be set directly or taken from a
 * MelderiaUnitRecord, and Encode writes it as three big-endian bytes.
 */
using System.IO;


namespace NnmMessaging
{
     public class NnmDeleteGroup : MelderiaNetMsg
     {

         public const int OP_CODE = 25;
         public int groupId;

         public NnmDeleteGroup()
         {
             
         }

         public NnmDeleteGroup(MelderiaUnitRecord r)
         {
             groupId = r.Id;
         }
         public override void Encode(Stream s)
         {
             // Len is 3, the number of bytes PutUint24InBuf writes after base.Encode.
             Len = 3;
             base.Encode(s);
             Trident.ByteShift.PutUint24InBuf(groupId, s);
         }

         public override int OpCode
         {
             get { return OP_CODE; }
         } 
    }
}

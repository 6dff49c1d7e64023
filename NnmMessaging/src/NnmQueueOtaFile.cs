/*
 * Sends a file name as its only body. Len is the name length plus one and the string follows the
 * base header; Decode reads it back the same way.
 */
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmQueueOtaFile : MelderiaNetMsg
    {
        public const int OP_CODE = 148;

        public string fileName = "";

        public override void Encode(Stream s)
        {
            // A five-character name gives Len 6.
            Len = fileName.Length + 1;

            base.Encode(s);
            StringByteShift.PutString(fileName, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            fileName = StringByteShift.GetString(s);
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

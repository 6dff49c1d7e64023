/*
 * Carries a file identifier as the whole message body, and the body length is the identifier's
 * byte count.
 */
using System.IO;
using Trident;

namespace NnmMessaging.FileXfer
{
    public class NnmFileXferComplete : MelderiaNetMsg
    {
        public const int OP_CODE = 0x88;
        public Tuuid fileId;
        public override void Encode(Stream s)
        {
            Len = fileId.val.Length;
            base.Encode(s);
            s.Write(fileId.val, 0, fileId.val.Length);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            fileId = new Tuuid();
            // Fills the new identifier's own byte buffer, so exactly as many bytes as that buffer
            // holds are requested.
            s.Read(fileId.val, 0, fileId.val.Length);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}

/*
 * A debug message that carries ASCII text behind a two-byte length, followed by a CRC16-CCITT.
 */
using System.Linq;
using System.Text;
using System.IO;
using Trident;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmSendText : MelderiaDebugMessage
    {
        new public const int OP_CODE = 0x02;

        public string Text;

        public NdmSendText()
            : base()
        {
        }

        public NdmSendText(string text)
            : this()
        {
            this.Text = text;
        }

        public override int OpCode
        {
            get
            {
                return 0x02;
            }
        }

        public override void Encode(System.IO.Stream s)
        {
            // Len counts the length prefix and the text but not the CRC: for "hi", Len is 4 while
            // six body bytes are written.
            this.Len = this.Text.Length + 2;
            base.Encode(s);

            MemoryStream buf = new MemoryStream();
            ByteShift.PutUint16(this.Text.Length, buf);
            buf.Write(Encoding.ASCII.GetBytes(this.Text), 0, this.Text.Length);
            s.Write(buf.ToArray(), 0, (int)buf.Length);
            // The CRC covers the length prefix and the text bytes.
            ByteShift.PutUint16(ByteShift.GetCrc16CCITT(buf.ToArray()), s);
        }

        public override void Decode(System.IO.Stream s, int len)
        {
            base.Decode(s, len);
            // Reads the length and the text; the trailing CRC is left unread.
            int textLen = ByteShift.GetUint16(s);
            byte[] dbuf = new byte[textLen];
            s.Read(dbuf, 0, textLen);
            this.Text = Encoding.ASCII.GetString(dbuf);
        }
    }
}

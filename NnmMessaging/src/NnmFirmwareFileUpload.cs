/*
 * Network message carrying a firmware file. After the base message encoding come a one-byte name
 * length, the ASCII name, a 32-bit stated file length and the file bytes, and Decode reads them
 * back in that order.
 */
using System.Text;
using Trident;

namespace NnmMessaging
{
    public class NnmFirmwareFileUpload : MelderiaNetMsg
    {
        public const int OP_CODE = 52;

        public string FileName = "";
        public uint FileLen;
        public byte[] File;

        public override void Encode(System.IO.Stream s)
        {
            // Body length counts the name, its length byte, the 4-byte FileLen and the data, so a
            // 5-character name and a 100-byte file give 110.
            Len = FileName.Length + 1 + 4 + File.Length;
            base.Encode(s);
            s.WriteByte((byte)FileName.Length);
            byte[] fileNameBuf = Encoding.ASCII.GetBytes(FileName);
            s.Write(fileNameBuf, 0, fileNameBuf.Length);
            ByteShift.PutUint32(FileLen, s);
            s.Write(File, 0, File.Length);
        }

        public override void Decode(System.IO.Stream s)
        {
            base.Decode(s);
            int fileNameLen = s.ReadByte();
            byte[] fileNameBuf = new byte[fileNameLen];
            s.Read(fileNameBuf, 0, fileNameBuf.Length);
            FileName = Encoding.ASCII.GetString(fileNameBuf);
            FileLen = (uint)ByteShift.GetUint32(s);
            File = new byte[FileLen];
            s.Read(File, 0, (int)FileLen);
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

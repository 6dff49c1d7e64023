/*
 * Message with opcode 0x37 that carries a list of file names. The layout is a count byte, then for
 * each name a length byte followed by its ASCII bytes, and Encode and Decode use the same layout.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NnmMessaging
{
    public class NnmFirmwareFileListResp : MelderiaNetMsg
    {
        public const int OP_CODE = 0x37;

        public List<string> FileNames = new List<string>();

        public override void Encode(Stream s)
        {
            // Len counts the count byte plus each name's length byte and characters, one byte per
            // ASCII character: names a.bin and fw give 1 + 6 + 3 = 10.
            int buffLength = 1;
            foreach(string str in FileNames)
            {
                buffLength += str.Length + 1;
            }

            Len = buffLength;
            base.Encode(s);

            // The count and each length are single bytes, so the layout holds up to 255 names of
            // up to 255 characters each.
            s.WriteByte((byte)FileNames.Count);

            foreach(string str in FileNames)
            {
                s.WriteByte((byte)str.Length);
                var buff = System.Text.Encoding.ASCII.GetBytes(str);
                s.Write(buff, 0, buff.Length);
            }
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);

            int fileCount = s.ReadByte();
            int nameSize = 0;

            for (int i = 0; i < fileCount; i++)
            {
                // Decoded names are appended to FileNames after any names already in it.
                nameSize = s.ReadByte();
                var buff = new byte[nameSize];
                s.Read(buff, 0, buff.Length);
                FileNames.Add(System.Text.Encoding.ASCII.GetString(buff, 0, buff.Length));
            }
        }


        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}

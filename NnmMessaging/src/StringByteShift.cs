using System;
using System.IO;
using System.Text;
using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// String helpers for the wire. The Small and Put/GetString forms use a one-byte length prefix,
    /// the Big and Uni forms a 16-bit prefix.
    /// </summary>
    public class StringByteShift
    {
        static public String GetSmallStringFromBuf(Stream s)
        {
            // A length of 255 is the most that can be sent. At end of stream ReadByte returns -1
            // and the array allocation throws.
            int len = s.ReadByte();
            byte[] b = new byte[len];
            for (int n = 0, r; n < b.Length && (r = s.Read(b, n, b.Length - n)) > 0; n += r) { }

            return System.Text.Encoding.ASCII.GetString(b);
        }

        static public void PutSmallStringInBuf(String s, Stream o)
        {
            byte[] b = System.Text.Encoding.ASCII.GetBytes(s);

            // Lengths above 255 wrap on the cast, so the prefix no longer matches the bytes that
            // follow.
            o.WriteByte((byte)b.Length);
            o.Write(b, 0, b.Length);
        }


        static public String GetBigStringFromBuf(Stream s)
        {
            int len = ByteShift.GetUShortFromBuff(s, ProcType.BigEndian);
            byte[] b = new byte[len];
            for (int n = 0, r; n < b.Length && (r = s.Read(b, n, b.Length - n)) > 0; n += r) { }

            return System.Text.Encoding.ASCII.GetString(b);
        }

        static public void PutBigStringInBuf(String s, Stream o)
        {
            byte[] b = System.Text.Encoding.ASCII.GetBytes(s);

            // The prefix is big-endian; strings longer than 65535 bytes wrap on the cast.
            ByteShift.PutUShortInBuff((ushort)b.Length, o, ProcType.BigEndian);
            o.Write(b, 0, b.Length);
        }

        static public void PutString(String val, Stream s)
        {
            int i;
            int len = val.Length;

            // Writes the character count, then the low byte of each character, one byte per
            // character; characters above 0xFF lose their high byte.
            s.WriteByte((byte)len);

            for (i = 0; i < len; ++i)
                s.WriteByte((byte)val[i]);
        }

        static public String GetString(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            int len = s.ReadByte();

            // Reading at end of stream appends the character for 0xFFFF for every missing byte,
            // since ReadByte returns -1.
            while (len-- > 0)
                sb.Append((Char)s.ReadByte());

            return sb.ToString();
        }

        public static int ReadInput(Stream s, byte[] target, int start, int count)
        {
            if (target.Length == 0)
                return 0;
            
            // The scratch buffer matches target's length, so start+count must fit within target.
            // The result is -1 at end of stream, unlike Stream.Read, which returns 0.
            byte[] data = new byte[target.Length];

            int bytes = s.Read(data, start, count);

            if (bytes == 0)
                return -1;
            
            for (int idx = start; idx < (start + bytes); idx++)
                target[idx] = data[idx];
            
            return bytes;
        }

        /// <summary>
        /// Puts a Unicode (UTF-16) string into the given <see cref="System.IO.Stream"/>, preceded by
        /// its length in bytes.
        /// </summary>
        /// <param name="uniString">The Unicode string to put into the stream.</param>
        /// <param name="s">The stream to accept the Unicode string.</param>
        public static void PutUniString(String uniString, Stream s)
        {
            byte[] tmpBuf = System.Text.Encoding.Unicode.GetBytes(uniString);
            // The prefix is the UTF-16 byte count, which is twice the character count, for example
            // 6 for "abc"; strings are limited to 65535 bytes.
            ByteShift.PutUint16(tmpBuf.Length, s);
            s.Write(tmpBuf, 0, tmpBuf.Length);
        }

        /// <summary>
        /// Gets a Unicode (UTF-16) string from the given <see cref="System.IO.Stream"/>.  Since this
        /// method is meant to be used with PutUniString, no byte order mark (BOM) is necessary.
        /// </summary>
        /// <param name="s">The stream to extract the string from.</param>
        /// <returns>The UTF-16 string.</returns>
        public static String GetUniString(Stream s)
        {
            String uniString = "";
            int len = ByteShift.GetUint16(s);
            byte[] buf = new byte[len];
            for (int n = 0, r; n < len && (r = s.Read(buf, n, len - n)) > 0; n += r) { }
            uniString = System.Text.Encoding.Unicode.GetString(buf);
            return uniString;
        }

        /// <summary>
        /// Determines whether the string has any characters that do not fit in a single byte.
        /// </summary>
        /// <param name="test">The string to test.</param>
        /// <returns>True if the string has characters above 0xFF, false otherwise.</returns>
        public static bool ContainsUnicode(String test)
        {
            bool b = false;
            char[] chars = test.ToCharArray();

            foreach (char c in chars)
                if (c > 0xff)
                {
                    b = true;
                    break;
                }

            return b;
        }
    }
}

/*
 * Converts numbers, strings and checksums to and from bytes for the message classes, which call
 * helpers such as PutUint16, PutUint24InBuf and GetUint16 while encoding and decoding. Fixed-width
 * helpers come in pairs: a byte-array form does the bit work at a given index, and a Stream form
 * passes a temporary buffer through it. The ProcType argument picks byte order, and the short
 * names such as PutUint32 and GetUint64 use big-endian. A variable-length format carries 7 value
 * bits per octet, most significant group first, with 0x80 set on every octet but the last. Signed
 * and fractional forms build on that format and keep the sign in bit 0x40 of the first octet. The
 * class holds no state.
 */
using System;
using System.IO;
using System.Text;

namespace Trident
{
    public class ByteShift
    {
        /// <summary>
        /// With no access modifier this constructor is private, so outside code cannot create
        /// instances and works through the static members.
        /// </summary>
        ByteShift() {}

        /// <summary>
        /// Reads exactly count bytes into buf, over as many reads as the stream needs; a stream
        /// that ends first throws EndOfStreamException.
        /// </summary>
        public static void ReadFully(Stream s, byte[] buf, int count)
        {
            int off = 0;
            // off counts the bytes placed so far, and each Read asks only for the rest: if a
            // stream returns 3 of 8 bytes, the next call asks for 5.
            while (off < count)
            {
                int n = s.Read(buf, off, count - off);
                // A Read that returns 0 means the stream has ended; throwing here keeps the loop
                // from spinning forever.
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                off += n;
            }
        }

        /// <summary>
        /// Stream form: reads two bytes into a fresh buffer and decodes them from index 0.
        /// </summary>
        public static ushort GetUShortFromBuff(Stream ios, ProcType procType)
        {
            ushort val = 0;
            byte[] buff = new byte[2];
            ios.Read(buff, 0, 2);
            val = GetUShortFromBuff(buff, 0, procType);

            return val;
        }

        /// <summary>
        /// Extracts the integer from the buffer.
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="start">index into buff to start reading at.</param>
        /// <returns></returns>
        public static ushort GetUShortFromBuff(byte[] buff, int start, ProcType procType)
        {
            int upper = 0, lower = 0;
            ushort val = 0;

            if(buff.Length >= start + 1)
            {
                // With bytes 0x12, 0x34 at start, BigEndian gives 0x1234; any other ProcType takes
                // the else branch and gives 0x3412.
                if(procType == ProcType.BigEndian)
                {
                    upper = buff[start];
                    lower = buff[start + 1];
                }
                else
                {
                    lower = buff[start];
                    upper = buff[start + 1];
                }

                val = (ushort)((upper << 8) + lower);
            }
            else
            {
                throw new Exception("Buffer length cannot support ushort from index " + start + ".");
            }

            return val;
        }

        public static void PutUShortInBuff(ushort val, Stream s, ProcType procType)
        {
            byte[] buff = new byte[2];
            PutUShortInBuff(buff, 0, val, procType);
            s.Write(buff, 0, buff.Length);
        }

        public static void PutUShortInBuff(byte[] buff, int start, ushort val, ProcType procType)
        {
            int upper = 0, lower = 0;
            if(buff.Length >= (start + 1))
            {
                // The value is split into its high and low byte once, and procType only decides
                // which byte lands at start.
                upper = (val & 0xff00) >> 8;
                lower = val & 0xff;
                if (procType == ProcType.BigEndian)
                {
                    buff[start + 0] = (byte)upper;
                    buff[start + 1] = (byte)lower;
                }
                else
                {
                    buff[start + 0] = (byte)lower;
                    buff[start + 1] = (byte)upper;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support ushort from index " + start + ".");
            }
        }

        /// <summary>
        /// Writes the low 24 bits of val, most significant first, with no ProcType choice: 0x012345
        /// becomes 01 23 45, and the masks drop any bits above 23.
        /// </summary>
        public static void PutUint24InBuf(int val, Stream s)
        {
            s.WriteByte((byte)((val >> 16) & 0xff));
            s.WriteByte((byte)((val >> 8) & 0xff));
            s.WriteByte((byte)(val & 0xff));
        }

        /// <summary>
        /// Reads three bytes in the order PutUint24InBuf writes them, so 01 23 45 gives back
        /// 0x012345.
        /// </summary>
        public static int GetUint24FromBuf(Stream s)
        {
            int val = 0;
            val = (s.ReadByte() << 16);
            val |= (s.ReadByte() << 8);
            val |= (s.ReadByte());
            return val;
        }

        /// <summary>
        /// Stream form: reads four bytes into a fresh buffer and decodes them from index 0.
        /// </summary>
        public static uint GetUIntFromBuff(Stream ios, ProcType procType)
        {
            uint val = 0;
            byte[] buff = new byte[4];
            ios.Read(buff, 0, 4);
            val = GetUIntFromBuff(buff, 0, procType);

            return val;
        }

        public static uint GetUIntFromBuff(byte[] buff, int start, ProcType procType)
        {
            int upper1 = 0, upper2 = 0, lower1 = 0, lower2 = 0;
            uint val = 0;

            if (buff.Length >= start + 3)
            {
                if (procType == ProcType.BigEndian)
                {
                    upper1 = buff[start + 0];
                    upper2 = buff[start + 1];
                    lower1 = buff[start + 2];
                    lower2 = buff[start + 3];
                }
                else
                {
                    lower2 = buff[start + 0];
                    lower1 = buff[start + 1];
                    upper2 = buff[start + 2];
                    upper1 = buff[start + 3];
                }

                // The four parts occupy separate bits, so adding them equals OR-ing them. Bytes
                // 0x12 0x34 0x56 0x78 give 0x12345678 with BigEndian and 0x78563412 with any other
                // ProcType.
                val = (uint)(upper1 << 24) + (uint)(upper2 << 16) + (uint)(lower1 << 8) + (uint)lower2;
            }
            else
            {
                throw new Exception("Buffer length can not suport uint from index " + start + ".");
            }

            return val;
        }

        public static void PutUIntInBuff(uint val, Stream s, ProcType procType)
        {
            byte[] buff = new byte[4];
            PutUIntInBuff(buff, 0, val, procType);
            s.Write(buff, 0, buff.Length);
        }

        public static void PutUIntInBuff(byte[] buff, int start, uint val, ProcType procType)
        {
            int upper1 = 0, upper2 = 0, lower1 = 0, lower2 = 0;
            if (buff.Length >= start + 3)
            {
                // Casting to int before the shift sign-extends when the top bit is set. The byte
                // casts below keep only the low 8 bits, so each stored byte is still the intended
                // one.
                upper1 = (int)(val & 0xff000000) >> 24;
                upper2 = (int)(val & 0xff0000) >> 16;
                lower1 = (int)(val & 0xff00) >> 8;
                lower2 = (int)(val & 0xff);
                if (procType == ProcType.BigEndian)
                {
                    buff[start + 0] = (byte)upper1;
                    buff[start + 1] = (byte)upper2;
                    buff[start + 2] = (byte)lower1;
                    buff[start + 3] = (byte)lower2;
                }
                else
                {
                    buff[start + 0] = (byte)lower2;
                    buff[start + 1] = (byte)lower1;
                    buff[start + 2] = (byte)upper2;
                    buff[start + 3] = (byte)upper1;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support uint from index " + start + ".");
            }
        }

        /// <summary>
        /// Returns the buffer as a unsigned long number.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static ulong GetULongFromBuff(System.IO.Stream s, ProcType t)
        {
            var buff = new byte[8];
            // Reads eight bytes into a fresh buffer and decodes them from index 0 in the requested
            // order.
            s.Read(buff, 0, buff.Length);
            return GetULongFromBuff(buff, 0, t);
        }

        /// <summary>
        /// GetUint64 and PutUint64 fix the order to big-endian, like the other GetUintNN and
        /// PutUintNN helpers.
        /// </summary>
        public static ulong GetUint64(System.IO.Stream s)
        {
            return GetULongFromBuff(s, ProcType.BigEndian);
        }

        public static void PutUint64(ulong val, System.IO.Stream s)
        {
            PutULongInBuff(s, val, ProcType.BigEndian);
        }

        /// <summary>
        /// Returns the buffer as a unsigned long number.
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        public static ulong GetULongFromBuff(byte[] buff, int start, ProcType procType)
        {
            ulong w1 = 0, w2 = 0, w3=0, w4=0, w5 = 0, w6 =0, w7 = 0, w8 = 0, val = 0;
            if (buff.Length >= start+7)
            {
                // In the else branch the byte at start lands in w8, the least significant, so the
                // little-endian read mirrors the BigEndian one.
                if (procType == ProcType.BigEndian)
                {
                    w1 = buff[start+0];
                    w2 = buff[start+1];
                    w3 = buff[start+2];
                    w4 = buff[start+3];
                    w5 = buff[start+4];
                    w6 = buff[start+5];
                    w7 = buff[start+6];
                    w8 = buff[start+7];
                }
                else
                {
                    w1 = buff[start+7];
                    w2 = buff[start+6];
                    w3 = buff[start+5];
                    w4 = buff[start+4];
                    w5 = buff[start+3];
                    w6 = buff[start+2];
                    w7 = buff[start+1];
                    w8 = buff[start+0];
                }

                val = (w1 << 56) ;
                val |= (w2 << 48);
                // w1 is the most significant byte and w8 the least; they are ulong, so shifts of
                // up to 56 stay inside 64 bits.
                val = (w1 << 56) | (w2 << 48) | (w3 << 40) | (w4 << 32) | (w5 << 24) | (w6 << 16) | (w7 << 8) | (w8);
            }
            else
            {
                throw new Exception("Buffer length can not support ulong from index " + start + ".");
            }
            return val;
        }

        /// <summary>
        /// This overload and the one taking (ulong, Stream, ProcType) write the same eight bytes;
        /// only the parameter order differs, and PutUint64 calls this one.
        /// </summary>
        public static void PutULongInBuff(System.IO.Stream s, ulong val, ProcType procType)
        {
            var buff = new byte[8];
            PutULongInBuff(buff, 0, val, procType);
            s.Write(buff, 0, buff.Length);
        }

        public static void PutULongInBuff(byte[] buff, int start, ulong val, ProcType procType)
        {
            ulong w1 = 0, w2 = 0, w3 = 0, w4 = 0, w5 = 0, w6 = 0, w7 = 0, w8 = 0;
            if (buff.Length >= start)
            {
                // Each mask isolates one byte before the shift, so w1 through w8 each hold 0 to
                // 255, with w1 the most significant.
                w1 = (val & 0xff00000000000000) >> 56;
                w2 = (val & 0x00ff000000000000) >> 48;
                w3 = (val & 0x0000ff0000000000) >> 40;
                w4 = (val & 0x000000ff00000000) >> 32;
                w5 = (val & 0x00000000ff000000) >> 24;
                w6 = (val & 0x0000000000ff0000) >> 16;
                w7 = (val & 0x000000000000ff00) >> 8;
                w8 = (val & 0x00000000000000ff);

                if (procType == ProcType.BigEndian)
                {
                    buff[start + 0] = (byte)w1;
                    buff[start + 1] = (byte)w2;
                    buff[start + 2] = (byte)w3;
                    buff[start + 3] = (byte)w4;
                    buff[start + 4] = (byte)w5;
                    buff[start + 5] = (byte)w6;
                    buff[start + 6] = (byte)w7;
                    buff[start + 7] = (byte)w8;
                }
                else
                {
                    buff[start + 7] = (byte)w1;
                    buff[start + 6] = (byte)w2;
                    buff[start + 5] = (byte)w3;
                    buff[start + 4] = (byte)w4;
                    buff[start + 3] = (byte)w5;
                    buff[start + 2] = (byte)w6;
                    buff[start + 1] = (byte)w7;
                    buff[start + 0] = (byte)w8;
                }
            }
            else
            {
                throw new Exception("Buffer length can not support ulong from index " + start + ".");
            }
        }

        public static void PutULongInBuff(ulong val, Stream s, ProcType procType)
        {
            byte[] buff = new byte[8];
            PutULongInBuff(buff, 0, val, procType);
            s.Write(buff, 0, buff.Length);
        }

        /// <summary>
        /// Copies at most maxSize bytes of value into buff at start. A 3-byte value with maxSize 5
        /// copies 3 bytes and leaves the other two target bytes as they were; a 10-byte value with
        /// maxSize 5 copies only its first 5.
        /// </summary>
        public static void PutBytesInBuff(byte[] buff, int start, byte[] value, int maxSize)
        {
            if(value.Length < maxSize)
            {
                maxSize = value.Length;
            }

            for (int i = 0; i < maxSize; i++)
            {
                buff[start + i] = value[i];
            }
        }

		/// <summary>
		/// Returns an empty array when the file does not exist; otherwise returns what a single
		/// ReadBytes call sized to the file length gives.
		/// </summary>
		public static byte[] ConvertFileToByteArray(string filePath)
        {
            byte[] returnBuff = new byte[0];

            FileInfo fi = new FileInfo(filePath);
			if(fi.Exists)
			{
				returnBuff = new byte[fi.Length];
				FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				BinaryReader br = new BinaryReader(fs);
                returnBuff = br.ReadBytes(returnBuff.Length);
			}

            return returnBuff;
        }

        public static byte[] CopyBytesFromArray(byte[] inputArr, int startingIndex, int len)
        {
            // len is clamped to the bytes left after startingIndex: a 10-byte array with
            // startingIndex 8 and len 5 returns 2 bytes.
            if (inputArr.Length - startingIndex < len)
            {
                len = inputArr.Length - startingIndex;
            }

            int outputArrPos = 0;
            byte[] outputArr = new byte[len];

            for (int i = startingIndex; i < (startingIndex + len); i++)
            {
                outputArr[outputArrPos] = inputArr[i];
                outputArrPos++;
            }

            return outputArr;
        }

        public static byte[] ConcatByteArrays(byte[] firstArr, byte[] secondArr)
        {
            byte[] newByte = new byte[firstArr.Length + secondArr.Length];

            firstArr.CopyTo(newByte, 0);
            secondArr.CopyTo(newByte, firstArr.Length);

            return newByte;
        }



        /// <summary>
        /// Reads two big-endian ushorts, the whole part and then the hundredths, in the layout
        /// PutDouble writes: bytes 00 0C 00 32 give 12 + 50 * 0.01 = 12.5.
        /// </summary>
        public static double GetDouble(System.IO.Stream s)
        {
            double value = 0.0;

            double base1 = GetUShortFromBuff(s, ProcType.BigEndian);
            double base2 = GetUShortFromBuff(s, ProcType.BigEndian);
            value = base1 + (base2 * .01);

            return value;
        }

        public static void PutDouble(double val, System.IO.Stream s)
        {
            // Only two decimal places are kept, because the fraction is multiplied by 100 and
            // floored, so 12.5 is written as 12 and 50. Both parts are cast to ushort, so only
            // values from 0 to 65535 round-trip.
            int baseDigits = (int)Math.Floor(val);
            int decimValue = (int)Math.Floor((double)(val - baseDigits) * 100);
            PutUShortInBuff((ushort)baseDigits, s, ProcType.BigEndian);
            PutUShortInBuff((ushort)decimValue, s, ProcType.BigEndian);
        }

        public static void PutUint16(int val, Stream s)
        {
            PutUShortInBuff((ushort)val, s, ProcType.BigEndian);
        }

        public static int GetUint16(Stream s)
        {
            return GetUShortFromBuff(s, ProcType.BigEndian);
        }

        public static void PutUint32(long val, Stream s)
        {
            PutUIntInBuff((uint)val, s, ProcType.BigEndian);
        }

        public static long GetUint32(Stream s)
        {
            return GetUIntFromBuff(s, ProcType.BigEndian);
        }

        /// <summary>
        /// Reads len bytes from ios into a new len-byte buffer, then applies the array form with
        /// startIndex counted into that buffer.
        /// </summary>
        public static string GetStringFromBuf(Stream ios, int startIndex, int len, bool bStopAtNull)
        {
			string val = "";
			byte[] buff = new byte[len];

			ios.Read(buff, 0, len);
            val = ByteShift.GetStringFromBuf(buff, startIndex, len, bStopAtNull);

            return val;
        }

        public static string GetStringFromBuf(byte[] buf, int startIndex, int len, bool bStopAtNull)
        {
            string s = "";
            Encoding encoding = Encoding.ASCII;
            // stopIndex is the last byte included; with no zero byte it stays at the end of the
            // len-byte range.
            int stopIndex = startIndex + len - 1;

            // A null buffer, or one shorter than startIndex + len, yields an empty string instead
            // of an exception.
            if (buf != null && buf.Length >= startIndex + len)
            {
                if (bStopAtNull)
                {
                    for (int i = startIndex; i < startIndex + len; i++)
                    {
                        // The first zero byte ends the string and is not included: for A, B, 0, C
                        // with start 0 and len 4, the result is AB.
                        if (buf[i] == 0)
                        {
                            stopIndex = i - 1;
                            break;
                        }
                    }
                }

                s = encoding.GetString(buf, startIndex, stopIndex - startIndex + 1);
            }

            return s;
        }

        /// <summary>
        /// Big-endian: 0x1234 gives { 0x12, 0x34 }. ToUIntBuf below does the same over four bytes.
        /// </summary>
        public static byte[] ToUshortBuf(ushort val)
        {
            byte[] buf = new byte[2]; 
            ByteShift.PutUShortInBuff(buf, 0, val, ProcType.BigEndian);
            return buf; 
        }

        public static byte[] ToUIntBuf(uint val)
        {
            byte[] buf = new byte[4];
            ByteShift.PutUIntInBuff(buf, 0, val, ProcType.BigEndian);
            return buf;
        }

        /// <summary>
        /// Decodes one packed BCD byte, with tens in the high nibble and ones in the low: 0x42
        /// gives 42. The masks ignore any bits above the low byte.
        /// </summary>
        public static int BcdToDec(int bcd)
        {
            int tens = (bcd & 0xF0) >> 4;
            int ones = bcd & 0x0F;
            return tens * 10 + ones;
        }

        public static int BcdToDec(byte bcd)
        {
            return BcdToDec((int)bcd);
        }

        /// <summary>
        /// Appends the octets from EncodeVlUint to outStream.
        /// </summary>
        public static void WriteVlUint(int num, MemoryStream outStream)
        {
            byte[] buf = EncodeVlUint(num);
            outStream.Write(buf, 0, buf.Length);
        }

        public static byte[] EncodeVlUint(int num)
        {
            byte[] retBuf = null;
            // ToUIntBuf gives big-endian bytes, so tmp[3] holds the lowest 8 bits. The outer loop
            // starts there, and j2 walks each byte from bit 0 upward, so the value's 32 bits are
            // visited from least significant up.
            byte[] tmp = ToUIntBuf((uint)num);
            byte[] tmp7 = new byte[4];
            int pos = 3, curPos = 0, j = 0;

            for (int i = 3; i >= 0; i--)
            {
                for (int j2 = 0; j2 < 8; j2++)
                {
                    if ((tmp[i] & (int)Math.Pow(2, j2)) > 0)
                    {
                        // curPos is the bit within the current 7-bit group, and pos is that
                        // group's slot in tmp7, filled from index 3 backward. After 7 bits the
                        // next slot starts, so the four slots hold 28 bits.
                        j = (int)Math.Pow(2, curPos);
                        tmp7[pos] |= (byte)j;
                    }
                    if (++curPos > 6)
                    {
                        curPos = 0; pos--;
                    }
                }
            }

            // Slots before the first nonzero one are leading zeros and are dropped. From that slot
            // on, every slot except the last gets 0x80 to mark that more octets follow. The last
            // slot is always kept, so 0 encodes as the single octet 0x00.
            int numOctets = 1, startPos = -1;
            for (int i = 0; i < tmp7.Length - 1; i++)
            {
                if (tmp7[i] > 0 || startPos != -1)
                {
                    numOctets++;
                    if (startPos == -1) startPos = i;
                    tmp7[i] |= (0x80);
                }
            }
            if (startPos == -1)
                startPos = tmp7.Length - 1;

            // For 300 the slots are 0, 0, 0x02 and 0x2C. Slot 2 is the first nonzero one and
            // becomes 0x82, so the result is { 0x82, 0x2C }.
            retBuf = new byte[numOctets];
            int retBufPos = 0;
            while (retBufPos < numOctets)
            {
                retBuf[retBufPos++] = tmp7[startPos++];
            }

            return retBuf;
        }

        /// <summary>
        /// Collects octets up to and including the first one without 0x80, then decodes them as an
        /// array; any bytes after that octet stay in src for the next read.
        /// </summary>
        public static uint DecodeVlUint(Stream src)
        {
            MemoryStream keepStream = new MemoryStream();

            byte b7 = 0;
            bool endFound = false;
            while (endFound == false)
            {
                b7 = ReadVlOctet(src);
                keepStream.WriteByte(b7);
                if ((b7 & 0x80) == 0)
                {
                    endFound = true;
                }
            }

            keepStream.Flush();
            keepStream.Position = 0;

            return DecodeVlUint(keepStream.ToArray());
        }

        public static uint DecodeVlUint(byte[] src)
        {
            uint val = 0;
            byte[] retBuf = new byte[4];
            int pos = 3;
            int curPos = 0;

            int len = -1;
            // len ends as the index of the first octet without 0x80, the final one, and any octets
            // after it are ignored.
            for (len = 0; len < src.Length; len++)
            {
                if ((src[len] & 0x80) == 0) break;
            }

            // With no octet that clears 0x80, the value has no end, so the input is rejected here.
            if (len >= src.Length)
            {
                throw new ArgumentException("Variable-length value has no final octet.");
            }

            // Octets are walked from the final one back to the first, each giving its 7 value bits
            // from lowest up. curPos and pos pack these bits 8 to a byte into retBuf from index 3
            // backward, and the big-endian read then gives the number: { 0x82, 0x2C } fills retBuf
            // with 00 00 01 2C, which is 300.
            for (int i = len; i >= 0; i--)
            {
                for (int j = 0; j < 7; j++)
                {
                    if ((src[i] & (byte)Math.Pow(2, j)) > 0)
                    {
                        retBuf[pos] |= (byte)Math.Pow(2, curPos);
                    }
                    if (++curPos > 7)
                    {
                        curPos = 0;
                        pos--;
                    }
                }
            }
            val = GetUIntFromBuff(retBuf, 0, ProcType.BigEndian);
            return val;
        }

        /// <summary>
        /// ReadByte returns -1 at the end of the stream, and cast to byte that would be 0xFF. Its
        /// 0x80 bit would keep the callers' loops reading, so the end of the stream is raised as an
        /// exception instead.
        /// </summary>
        private static byte ReadVlOctet(Stream s)
        {
            int b = s.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException("Stream ended inside a variable-length value.");
            }
            return (byte)b;
        }

        /// <summary>
        /// A float is two variable-length groups back to back, the integer part and then the
        /// fraction; each loop reads one group up to its octet without 0x80.
        /// </summary>
        public static float DecodeVlUfloat(System.IO.Stream stream)
        {
            System.IO.MemoryStream tmpIntStream = new System.IO.MemoryStream(4);
            System.IO.MemoryStream tmpRemainderStream = new System.IO.MemoryStream(4);
            byte b7 = 0;
            bool endFound = false;
            while (endFound == false)
            {
                b7 = ReadVlOctet(stream);
                tmpIntStream.WriteByte(b7);

                if ((b7 & 0x80) == 0)
                {
                    endFound = true;
                }
            }
            tmpIntStream.Flush();

            byte[] integer = tmpIntStream.ToArray();

            endFound = false;

            while (endFound == false)
            {
                b7 = ReadVlOctet(stream);
                tmpRemainderStream.WriteByte(b7);

                if ((b7 & 0x80) == 0)
                {
                    endFound = true;
                }
            }
            tmpRemainderStream.Flush();

            byte[] remainder = tmpRemainderStream.ToArray();

            return DecodeVlUfloat(integer, remainder);
        }

        /// <summary>
        /// Wraps the whole encoding, both groups, in a stream and decodes it.
        /// </summary>
        public static float DecodeVlUfloat(byte[] encodedFloat)
        {
            System.IO.MemoryStream tmpStream = new System.IO.MemoryStream(encodedFloat);
            return DecodeVlUfloat(tmpStream);
        }

        public static float DecodeVlUfloat(byte[] integer, byte[] remainder)
        {
            double val = DecodeVlUint(integer);
            double decRemainder = DecodeVlUint(remainder);
            // The fraction is its integer value divided by 128 to the power of its octet count: {
            // 0x02 } and { 0x40 } give 2 + 64 / 128 = 2.5. The octet count sets the scale, which
            // is why EncodeVlUfloat pads the fraction to a fixed count.
            decRemainder = decRemainder / Math.Pow(128, remainder.Length);
            return (float)(val + decRemainder);
        }

        public static byte[] EncodeVlUfloat(float val, int octetPercision)
        {
            System.IO.MemoryStream tmpStream = new System.IO.MemoryStream();

            //Encode integer
            int valInt = (int)Math.Floor((decimal)val);
            byte[] intBuf = EncodeVlUint(valInt);
            tmpStream.Write(intBuf, 0, intBuf.Length);

            decimal divider = (decimal)Math.Pow(128, octetPercision);
            int number = 0;

            // valInt of 0 is handled separately because a decimal remainder by zero throws; below
            // 1 the whole value is the fraction.
            if (valInt != 0)
            {
                // For val of 1 or more, the remainder by its floor is the fractional part. For 2.5
                // with octetPercision 1, 0.5 * 128 rounds to 64, encoded as { 0x40 }, so the full
                // result is { 0x02, 0x40 }.
                number = (int)(Math.Round(decimal.Remainder((decimal)val, valInt) * divider));
            }
            else
            {
                number = (int)(Math.Round((decimal)val * divider));
            }

            byte[] remainderBuf = EncodeVlUint(number);
            // Short fractions are padded in front with 0x80 octets, which add no value bits. This
            // keeps the fraction's octet count equal to octetPercision, so the decoder divides by
            // the same power of 128: 82 at precision 2 is written as 0x80, 0x52.
            for (int i = remainderBuf.Length; i < octetPercision; i++)
            {
                tmpStream.WriteByte(0x80);
            }
            tmpStream.Write(remainderBuf, 0, remainderBuf.Length);

            tmpStream.Flush();
            return tmpStream.ToArray();
        }

        public static byte[] EncodeVlSfloat(float val, int octetPercision)
        {
            bool isNeg = val < 0.0f;
            if (isNeg) val *= -1.0f;

            byte[] retBuf = EncodeVlUfloat(val, octetPercision);

            // If the magnitude already uses 0x40 in its first octet, an extra leading 0x80 octet,
            // with no value bits and more to follow, frees that bit for the sign: 100 encodes as {
            // 0x64 }, which has 0x40 set, so it becomes { 0x80, 0x64 }.
            if ((retBuf[0] & 0x40) > 0)
            {
                byte[] tmpBuf = new byte[retBuf.Length + 1];
                tmpBuf[0] = 0x80;
                for (int i = 0; i < retBuf.Length; i++)
                {
                    tmpBuf[i + 1] = retBuf[i];
                }
                retBuf = tmpBuf;
            }

            // Example: -2.5 at precision 1 encodes 2.5 as { 0x02, 0x40 }, then sets the sign to
            // give { 0x42, 0x40 }.
            if (isNeg)
                retBuf[0] |= 0x40;



            return retBuf;
        }

        public static int DecodeVlSint(byte[] buf)
        {
            int val = 0;
            // The sign comes from bit 0x40 of the first octet, and the next line clears it in the
            // caller's array, so buf is changed by this call.
            bool isNeg = (buf[0] & (0x40)) > 0;
            buf[0] &= (0xBF);
            val = (int)DecodeVlUint(buf);
            if (isNeg) val *= -1;

            return val;
        }

        /// <summary>
        /// Collects one group up to its octet without 0x80, then applies the array form.
        /// </summary>
        public static int DecodeVlSint(System.IO.Stream s)
        {
            System.IO.MemoryStream tmpStream = new System.IO.MemoryStream();

            bool endFound = false;
            while (endFound == false)
            {
                byte b = ReadVlOctet(s);
                tmpStream.WriteByte(b);

                if ((b & 0x80) == 0)
                {
                    endFound = true;
                }
            }

            tmpStream.Flush();
            return DecodeVlSint(tmpStream.ToArray());
        }

        /// <summary>
        /// Uses the same sign layout as EncodeVlSfloat for a single group: -100 gives { 0x80, 0x64
        /// }, and setting 0x40 on the first octet makes it { 0xC0, 0x64 }.
        /// </summary>
        public byte[] EncodeVlSint(int val)
        {
            bool isNeg = val < 0;
            if (isNeg) val *= -1;

            byte[] retBuf = EncodeVlUint(val);

            if ((retBuf[0] & 0x40) > 0)
            {
                byte[] tmpBuf = new byte[retBuf.Length + 1];
                tmpBuf[0] = 0x80;
                for (int i = 0; i < retBuf.Length; i++)
                {
                    tmpBuf[i + 1] = retBuf[i];
                }
                retBuf = tmpBuf;
            }

            if (isNeg)
                retBuf[0] |= 0x40;

            return retBuf;
        }

        public static float DecodeVlSfloat(byte[] intPortion, byte[] remainderPortion)
        {
            float val = 0.0f;
            // The sign is stored only in the first octet of the integer part, and it is cleared
            // there, in the caller's array, before the unsigned decode.
            bool isNeg = (intPortion[0] & (0x40)) > 0;
            intPortion[0] &= (0xBF);
            val = DecodeVlUfloat(intPortion, remainderPortion);
            if (isNeg) val *= -1.0f;

            return val;
        }

        /// <summary>
        /// Reads the integer group and then the fraction group, each up to its octet without 0x80,
        /// and decodes them together.
        /// </summary>
        public static float DecodeVlSfloat(System.IO.Stream src)
        {
            float val = 0.0f;
            System.IO.MemoryStream tmpStream0 = new System.IO.MemoryStream();
            System.IO.MemoryStream tmpStream1 = new System.IO.MemoryStream();

            byte b = 0;
            bool endFound = false;
            while (endFound == false)
            {
                b = ReadVlOctet(src);
                tmpStream0.WriteByte(b);

                if ((b & 0x80) == 0)
                {
                    endFound = true;
                }
            }
            tmpStream0.Flush();

            endFound = false;
            while (endFound == false)
            {
                b = ReadVlOctet(src);
                tmpStream1.WriteByte(b);

                if ((b & 0x80) == 0)
                {
                    endFound = true;
                }
            }
            tmpStream1.Flush();

            val = DecodeVlSfloat(tmpStream0.ToArray(), tmpStream1.ToArray());
            return val;
        }

        public static float DecodeVlSfloat(byte[] src)
        {
            System.IO.MemoryStream tmpStream = new System.IO.MemoryStream(src);
            return DecodeVlSfloat(tmpStream);
        }

        /// <summary>
        /// Writes the value's big-endian bytes with leading zero bytes dropped, preceded by their
        /// count as a variable-length uint: 0x0102 gives { 0x02, 0x01, 0x02 }, and 0 gives just {
        /// 0x00 }.
        /// </summary>
        public static byte[] EncodeOpaqueI(ulong encodeValue)
        {
            System.IO.MemoryStream outStream = new System.IO.MemoryStream();
            byte[] data;

            //Encode stream
            System.IO.MemoryStream tmpStream = new System.IO.MemoryStream();
            bool haveNonZero = false;
            ulong tmpByte, tmpShift;
            for (int i = 0; i < 8; i++)
            {
                // (7 - i) * 8 is evaluated before the shift, so pass i picks byte 7 - i, working
                // from the most significant byte down.
                tmpShift = ((ulong)0xFF << (7 - i) * 8);

                tmpByte = (encodeValue & (tmpShift)) >> (int)(7 - i) * 8;



                // Once a nonzero byte has been written, every later byte is kept, so only leading
                // zeros are skipped; inner zeros, as in 0x010002, remain.
                if (haveNonZero)
                {
                    tmpStream.WriteByte((byte)tmpByte);
                }
                else if (tmpByte > 0)
                {
                    tmpStream.WriteByte((byte)tmpByte);
                    haveNonZero = true;
                }
            }

            tmpStream.Flush();

            // After the writes the position is at the end of tmpStream, so it must be rewound
            // before the copy loop can read anything.
            tmpStream.Position = 0;

            data = ByteShift.EncodeVlUint((int)tmpStream.Length);
            outStream.Write(data, 0, data.Length);

            data = new byte[8];
            int bytesRead = 0;
            while ((bytesRead = tmpStream.Read(data, 0, data.Length)) > 0)
            {
                outStream.Write(data, 0, bytesRead);
            }

            outStream.Flush();
            return outStream.ToArray();
        }

        /// <summary>
        /// Gives two uppercase hex digits for the low byte only: 0x1AB gives AB, and 10 gives 0A.
        /// </summary>
        public static string To2Hex(int i)
        {
            return string.Format("{0:X2}", (i & 0xFF));
        }

        public static int GetCrc16CCITT(byte[] buf, long start, long len)
        {
            // Computes a bit-serial CRC over len bytes from start, taking each byte's most
            // significant bit first, with polynomial 0x1021, starting value 0 and a final XOR with
            // 0xFFFF.
            int crc = 0;
            int poly = 0x1021;
            for (int i = 0; i < len; i++)
            {
                byte b = buf[start + i];
                for (int j = 0; j < 8; j++)
                {
                    bool bit = ((b >> (7 - j) & 1) == 1);
                    bool c15 = ((crc >> 15 & 1) == 1);
                    // crc is not masked inside the loop, because bits above 15 only move further
                    // up and never reach bit 15 or the polynomial XOR. The single mask after the
                    // final XOR therefore gives the correct 16 bits.
                    crc <<= 1;
                    if (c15 ^ bit)
                    {
                        crc ^= poly;
                    }
                }
            }

            crc ^= 0xffff;
            crc &= 0xffff;

            return crc;
        }

        public static int GetCrc16CCITT(byte[] bytes)
        {
            return GetCrc16CCITT(bytes, 0, bytes.Length);
        }

        public static long GetCrc32(byte[] buf, int start, int len)
        {
            // len is used as an exclusive end index, not a count: (buf, 2, 6) copies buf[2] to
            // buf[5], four bytes, into newBuf and checksums them.
            byte[] newBuf = new byte[len-start];
            int bufIndex = start;
            int ii = 0;

            while(bufIndex < len)
            {
                newBuf[ii] = buf[bufIndex];
                bufIndex++; ii++;
            }

            return GetCrc32(newBuf);

        }

        public static long GetCrc32(byte[] bytes)
        {
            // Bytes are fed in pairs with each pair swapped: for bytes A, B the bits of B go in
            // first, then A, most significant bit first, with polynomial 0x04C11DB7, starting
            // value 0 and no final XOR. An odd last byte is stored in data1 but never fed in.
            long crc = 0x0000;
            long poly = 0x04C11DB7;
            long data0 = 0, data1 = 0;

            bool crcBeginFlag = false;

            foreach (byte b in bytes)
            {
                if (!crcBeginFlag)
                {
                    data1 = b;
                    crcBeginFlag = true;
                }
                else
                {
                    data0 = b;
                    crcBeginFlag = false;

                    for (int j = 0; j < 8; j++)
                    {
                        bool bit = ((data0 >> (7 - j) & 1) == 1);
                        bool c31 = ((crc >> 31 & 1) == 1);
                        crc <<= 1;
                        if (c31 ^ bit)
                        {
                            crc ^= poly;
                        }

                        // crc is a long, so each step is masked back to 32 bits, keeping bit 31 as
                        // the bit that is tested.
                        crc &= 0xFFFFFFFF;
                    }

                    for (int j = 0; j < 8; j++)
                    {
                        bool bit = ((data1 >> (7 - j) & 1) == 1);
                        bool c31 = ((crc >> 31 & 1) == 1);
                        crc <<= 1;
                        if (c31 ^ bit)
                        {
                            crc ^= poly;
                        }

                        crc &= 0xFFFFFFFF;
                    }
                }
            }

            return (crc & 0xFFFFFFFF);
        }
    }
}

/*
 * Debug message 6 asking for a range of units: record type, begin and end numbers, a serial number
 * and a multigroup id. Encode writes a 0xFF marker and version 1 before the fields and appends a
 * CRC; Decode accepts that form or an older one that starts straight with the record type.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using NnmMessaging;
using Trident;

namespace NnmMessaging.MelderiaDebug
{
    public class NdmGenerateUnits : MelderiaDebugMessage
    {
        public const int OP_CODE = 6;
        public const int MAGIC_NUMBER = 0xFF;
        public const int ENCODE_VERSION = 1;

        private int readVersion = 0;

        public int RecordType = 0;
        public int Begin = 0;
        public int End = 0;
        public string SerialNumber = String.Empty;
        public int MultigroupId = -1;

        public override void Encode(Stream s)
        {
            // The body is built in a memory stream first so its length is known before base.Encode
            // runs.
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)MAGIC_NUMBER);
            ms.WriteByte((byte)ENCODE_VERSION);
            ms.WriteByte((byte)RecordType);
            ByteShift.PutUint24InBuf(Begin, ms);
            ByteShift.PutUint24InBuf(End, ms);
            StringByteShift.PutString(SerialNumber, ms);
            ByteShift.PutUint24InBuf(MultigroupId, ms);

            Len = (int)ms.Length;

            base.Encode(s);

            // The CRC16-CCITT of the body is added after Len was taken, so the two CRC bytes are
            // sent but not counted in Len.
            ByteShift.PutUint16(ByteShift.GetCrc16CCITT(ms.ToArray()), ms);
            s.Write(ms.ToArray(), 0, (int)ms.Length);
        }

        public override void Decode(Stream s, int len)
        {
            base.Decode(s, len);

            int version = s.ReadByte();
            if (version == MAGIC_NUMBER)
            {
                readVersion = s.ReadByte();
                // A later version is read with the version 1 layout; version 0 reads nothing more
                // and leaves every field as it was.
                if (readVersion >= ENCODE_VERSION)
                {
                    RecordType = s.ReadByte();
                    Begin = ByteShift.GetUint24FromBuf(s);
                    End = ByteShift.GetUint24FromBuf(s);
                    SerialNumber = StringByteShift.GetString(s);
                    MultigroupId = ByteShift.GetUint24FromBuf(s);
                }
            }
            else
            {
                // In the older form the first byte is the record type and only begin and end
                // follow; SerialNumber and MultigroupId keep their values.
                RecordType = version;
                Begin = ByteShift.GetUint24FromBuf(s);
                End = ByteShift.GetUint24FromBuf(s);
            }
        }

        public override int OpCode
        {
            get
            {
                return NdmGenerateUnits.OP_CODE;
            }
        }
    }
}

/*
 * Defines several fixed-layout messages. Each sets the header length to its exact body size before
 * the base header is written and then appends its body fields. Where a Decode is present, it reads
 * the same fields back in the same order after the base header.
 */
using System;
using System.Linq;
using Trident;
using System.IO;

namespace NnmMessaging
{
    public class NnmTimeReturn : NnmTimeSet
    {
        /// <summary>
        /// Hides the inherited constant with 89; all encoding is inherited unchanged.
        /// </summary>
        public new const int OP_CODE = 89;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }

    public class NnmNewUser : MelderiaNetMsg
    {
        public const int OP_CODE = 7;

        private Int32 userId;
        private Int32 userLen;
        private byte[] user;

        public NnmNewUser() { }
        /// <summary>
        /// The record is encoded once here, and Encode reuses these bytes later. The parameterless
        /// constructor leaves user null, so Encode needs this constructor to have run.
        /// </summary>
        public NnmNewUser(MelderiaUnitRecord r)
        {
            MemoryStream s = new MemoryStream();
            r.Encode(s);
            user = s.ToArray();
            userLen = user.Length;
            userId = r.Id;
        }

        public override void Encode(System.IO.Stream s)
        {
            // The body is a 3-byte id, a 2-byte length and the record bytes, hence the added 5. A
            // 40-byte record gives Len 45.
            Len = user.Length + 5;
            base.Encode(s);

            ByteShift.PutUint24InBuf(userId, s);
            ByteShift.PutUint16(userLen, s);
            s.Write(user, 0, userLen);
        }

        public override int OpCode { get { return 7; } }
    }

    public class NnmNewOtaFile : MelderiaNetMsg
    {
        public const int OP_CODE = 39;
        public byte[] file;

        public NnmNewOtaFile()
        {
        }

        public NnmNewOtaFile(byte[] file)
        {
            this.file = file;
        }

        public override void Encode(System.IO.Stream s)
        {
            Len = file.Length;
            base.Encode(s);

            s.Write(file, 0, file.Length);
        }

        public override void Decode(System.IO.Stream s)
        {
            base.Decode(s);            
            MemoryStream ms = new MemoryStream();
            int r;
            // Reads everything left in the stream in 16-byte chunks, not just Len bytes, so the
            // stream must end where this message ends.
            byte[] buf = new byte[16];

            while((r=s.Read(buf,0,buf.Length))!=0)
            {
                ms.Write(buf, 0, r);
            }

            file = ms.ToArray();
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }

    }

    public class NnmGetSite : MelderiaNetMsg
    {
        public const int OP_CODE = 21;

        public Tuuid UID = new Tuuid();

        /// <summary>
        /// This is an overload with its own signature, not an override of Decode(Stream). It passes
        /// the header values the caller already read to the base and reads only the UID.
        /// </summary>
        public virtual void Decode(Tuuid messageId, Int32 flags, System.IO.Stream s)
        {
            base.Decode(messageId, flags);

            UID.Decode(s);
        }

        public override void Encode(System.IO.Stream s)
        {
            Len = 16;
            base.Encode(s);
            UID.Encode(s);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public static byte[] ALL_SITES = new byte[] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255 };
    }

    public class NnmEventLogInfoResp : MelderiaNetMsg
    {
        public const int OP_CODE = 147;

        public Int64 Count;
        public Int64 Size;

        public override void Encode(System.IO.Stream s)
        {
            // Two 8-byte values make up the fixed 16-byte body.
            this.Len = 16;

            base.Encode(s);

            ByteShift.PutUint64((UInt64)Count, s);
            ByteShift.PutUint64((UInt64)Size, s);
        }

        public override void Decode(System.IO.Stream s)
        {
            base.Decode(s);

            Count = (Int64)ByteShift.GetUint64(s);
            Size = (Int64)ByteShift.GetUint64(s);
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}

// Stand-in XRT 9000 site controller: one request frame as read from a client.
using System;
using System.IO;
using NnmMessaging;
using Trident;

namespace XrtSite
{
    public class Request
    {
        private byte[] frame;

        public Request(byte[] frame)
        {
            this.frame = frame;
            MessageId = new Tuuid();
            Array.Copy(frame, 3, MessageId.val, 0, 16);
        }

        public int OpCode
        {
            get { return ByteShift.GetUShortFromBuff(frame, 0, ProcType.BigEndian); }
        }

        public Tuuid MessageId;

        /// <summary>
        /// The whole frame (header and body, no CRCs), a fresh stream at position 0 on each get.
        /// </summary>
        public MemoryStream Frame
        {
            get { return new MemoryStream(frame, false); }
        }

        public byte[] Body
        {
            get { return ByteShift.CopyBytesFromArray(frame, MelderiaNetMsg.HEADER_LEN, frame.Length - MelderiaNetMsg.HEADER_LEN); }
        }

        public T Decode<T>() where T : MelderiaNetMsg, new()
        {
            T m = new T();
            m.Decode(Frame);
            return m;
        }
    }
}

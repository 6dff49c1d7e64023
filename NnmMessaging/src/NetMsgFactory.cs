/*
 * Reassembles framed messages from a byte stream one byte at a time, and frames outgoing messages
 * in the same layout. A frame is a 23-byte header (a 2-byte big-endian opcode, 1 flag byte, 16 id
 * bytes and a 4-byte big-endian length), then a 2-byte CRC-16 CCITT of that header. When the
 * length is non-zero, that many payload bytes follow, then a 2-byte CRC of the payload. Read
 * drives a state machine over NnmfState and buffers header and payload bytes, never the CRC bytes,
 * in msg. After each verified frame it calls the subclass's ProcessMsg, which decodes from msg,
 * and then ResetState clears everything for the next frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Trident;

namespace NnmMessaging
{
    public abstract class NetMsgFactory
    {
        /// <summary>
        /// Frame parsing stages in wire order; Payload and PayloadCrc are skipped when the length
        /// field is zero.
        /// </summary>
        protected enum NnmfState { OpCode, Flags, MessageId, Len, HeaderCrc, Payload, PayloadCrc };

        public event EventHandler BadCRCEvent;
        public event MsgProgressHandler MessageByteReceived;
        protected NnmfState state;
        /// <summary>
        /// Per-stage byte counters and decoded fields; ResetState clears all of them, so each
        /// counter counts only within the frame in progress.
        /// </summary>
        protected int ocRead;
        protected int midRead;
        protected int lenRead;
        protected int payRead;
        protected int headCrcRead;
        protected int payloadCrcRead;
        protected int msgOpCode;
        protected int msgFlags;
        protected int msgLen = 0;
        protected int headCrc;
        protected int payloadCrc;

        /// <summary>
        /// End time of the previous Read call; the gap from it drives the inactivity reset.
        /// </summary>
        protected DateTime lastPacketIn = DateTime.Now;
        /// <summary>
        /// Sliding window of the last 100 gaps between Read calls, in milliseconds.
        /// </summary>
        protected List<double> PacketTimes = new List<double>();
        /// <summary>
        /// Header and payload bytes of the frame in progress; ResetState replaces it with a new
        /// stream rather than clearing it.
        /// </summary>
        protected MemoryStream msg = new MemoryStream();
        /// <summary>
        /// Decoded messages waiting for consumers; ProcessMsg enqueues under a lock on this queue.
        /// </summary>
        public Queue<MelderiaNetMsg> readMsgs = new Queue<MelderiaNetMsg>();
        /// <summary>
        /// Chooses the reset rule in Read: a fixed 15-second gap when true, an adaptive gap
        /// otherwise.
        /// </summary>
        protected bool isSerialConn = false;

        public NetMsgFactory()
        {
        }

        public NetMsgFactory(bool isSerialConn)
        {
            this.isSerialConn = isSerialConn;
        }

        /// <summary>
        /// Encodes m and inserts CRCs to produce the wire layout Read expects: header bytes, header
        /// CRC, then payload and payload CRC only if the encoding is longer than 23 bytes. Encode
        /// must produce at least 23 bytes. The returned stream is rewound to position 0.
        /// </summary>
        public MemoryStream PrepMelderiaNetMsg(MelderiaNetMsg m)
        {
            MemoryStream buf1 = new MemoryStream();
            m.Encode(buf1);

            byte[] buf = buf1.ToArray();

            MemoryStream ms = new MemoryStream();
            ms.Write(buf, 0, 23);
            int crc16 = ByteShift.GetCrc16CCITT(buf, 0, 23);
            ByteShift.PutUint16(crc16, ms);

            if (buf.Length > 23)
            {
                ms.Write(buf, 23, buf.Length - 23);
                crc16 = ByteShift.GetCrc16CCITT(buf, 23, buf.Length - 23);
                ByteShift.PutUint16(crc16, ms);
            }

            ms.Position = 0;
            return ms;
        }

        //To better calculate reset timings
        private double GetAverage(List<double> PacketTimes)
        {
            double avg = 0;

            foreach (double time in PacketTimes)
            {
                double temp = (double)time;
                avg += temp;
            }

            avg /= PacketTimes.Count;

            // Example: gaps of 50 and 90 ms average 70, so 200 is returned.
            avg = Math.Max(avg, 200);
            return avg;
        }

        /// <summary>
        /// Feeds len bytes of buf, starting at start, into the parser. Returns true if at least one
        /// frame completed in them passed its CRCs and was accepted by ProcessMsg. One buffer may
        /// finish a frame and begin the next, and a partial frame carries over to the next call.
        /// </summary>
        public bool Read(byte[] buf, int start, int len)
        {
            bool msgRead = false;

            // Despite its name, this holds milliseconds since the previous call; the current gap
            // joins the window before the average is taken.
            double seconds = (DateTime.Now - lastPacketIn).TotalMilliseconds;
            PacketTimes.Add(seconds);
            if (PacketTimes.Count > 100)
            {
                PacketTimes.RemoveAt(0);
            }

            if (isSerialConn == false)
            {
                // A gap above 85% of the average drops any partial frame. Example: with an average
                // of 1000 ms the limit is 850 ms, so a 900 ms pause restarts parsing at this
                // buffer's first byte. The 200 ms floor keeps the limit at 170 ms or more.
                if (seconds > GetAverage(PacketTimes) * 0.85)
                {
                    this.ResetState();
                }
            }
            else
            {
                if (seconds > 15000)
                {
                    this.ResetState();
                }
            }

            for (int i = start; i < start + len; i++)
            {
                switch (state)
                {
                    case NnmfState.OpCode:
                        msg.WriteByte(buf[i]);
                       
                        if (++ocRead == 1)
                        {
                            msgOpCode = buf[i] << 8;
                        }
                        else if (ocRead == 2)
                        {
                            ocRead = 0;
                            msgOpCode |= buf[i];
                            state = NnmfState.Flags;
                        }
                        break;

                    case NnmfState.Flags:
                        msgFlags = buf[i];
                        msg.WriteByte(buf[i]);
                        state = NnmfState.MessageId;
                        break;

                    case NnmfState.MessageId:
                        msg.WriteByte(buf[i]);
                        if (++midRead == 16)
                        {
                            midRead = 0;
                            state = NnmfState.Len;
                        }
                        break;

                    case NnmfState.Len:
                        msg.WriteByte(buf[i]);
                        if (++lenRead == 4)
                        {
                            // The length field sits at header bytes 19 to 22 (after 2 opcode, 1
                            // flag and 16 id bytes) and is read big-endian.
                            msgLen = (int)ByteShift.GetUIntFromBuff(msg.ToArray(), 19, ProcType.BigEndian);
                            lenRead = 0;
                            state = NnmfState.HeaderCrc;
                        }
                        break;

                    case NnmfState.HeaderCrc:
                        // Header CRC bytes are not written to msg, so the check covers exactly the
                        // 23 header bytes.
                        if (++headCrcRead == 1)
                        {
                            headCrc = buf[i] << 8;
                        }
                        else
                        {
                            headCrc |= buf[i];

                            if (headCrc == ByteShift.GetCrc16CCITT(msg.ToArray()))
                            {
                                // A zero length means the frame ends here, so it is processed at
                                // once.
                                if (msgLen > 0)
                                {
                                    state = NnmfState.Payload;
                                }
                                else
                                {
                                    if (this.ProcessMsg() == true)
                                    {
                                        msgRead = true;
                                    }
                                    this.ResetState();
                                }
                            }
                            else
                            {
                                // On a mismatch the frame is dropped, and the bytes that follow
                                // are parsed as the start of a new frame.
                                if (BadCRCEvent != null)
                                {
                                    BadCRCEvent(this, EventArgs.Empty);
                                }

                                this.ResetState();
                            }
                        }
                        break;

                    case NnmfState.Payload:
                        msg.WriteByte(buf[i]);

                        
                        MsgProgressHandler handler = MessageByteReceived;
                        if (handler != null)
                        {
                            // Reports the total buffered so far, header included. For example,
                            // after the first byte of a 10-byte payload the handler gets 10 and
                            // 24.
                            handler(msgOpCode, msgLen, (int)msg.Length);
                        }
                        if (++payRead == msgLen)
                        {
                            state = NnmfState.PayloadCrc;
                        }
                        break;
                    case NnmfState.PayloadCrc:
                        if (++payloadCrcRead == 1)
                        {
                            payloadCrc = buf[i] << 8;
                        }
                        else
                        {
                            payloadCrc |= buf[i];
                            // Skips the 23 header bytes so the CRC covers only the payload; this
                            // also leaves msg's position at its end.
                            byte[] buffer = new byte[msg.Length - 23];
                            msg.Position = 23;
                            msg.Read(buffer, 0, buffer.Length);

                            if (payloadCrc == ByteShift.GetCrc16CCITT(buffer))
                            {
                                if (ProcessMsg() == true)
                                {
                                    msgRead = true;
                                }
                            }
                            else
                            {
                                if (BadCRCEvent != null)
                                {
                                    BadCRCEvent(this, EventArgs.Empty);
                                }
                            }

                            // The reset happens whether or not the CRC matched.
                            this.ResetState();
                        }
                        break;
                }
            }
            // Stamped after parsing, so the next gap is measured from the end of this call.
            lastPacketIn = DateTime.Now;
            return msgRead;
        }

        /// <summary>
        /// Returns the parser to the opcode stage with zeroed counters and a new buffer. Read calls
        /// it after every complete or rejected frame and on a timeout; calling it from outside
        /// discards any partial frame.
        /// </summary>
        public void ResetState()
        {
            ocRead = 0;
            midRead = 0;
            lenRead = 0;
            payRead = 0;
            headCrcRead = 0;
            payloadCrcRead = 0;

            msgOpCode = 0;
            msgFlags = 0;
            msgLen = 0;
            headCrc = 0;
            payloadCrc = 0;
            msg = new MemoryStream();

            state = NnmfState.OpCode;
        }

        /// <summary>
        /// Called with msg holding the verified header and payload; returning true marks the frame
        /// as read.
        /// </summary>
        public abstract bool ProcessMsg();
    }
}

/*
 * Rebuilds debug messages from a byte stream that may arrive in pieces of any size. Process feeds
 * each byte through a state machine kept in fields, so one frame can span several calls. A frame
 * has five header bytes (two for the opcode, three for the length), a header CRC, then a body of
 * the stated length and a body CRC. Frames whose CRCs both match are decoded by ProcessMessage and
 * queued on MsgList for the caller to drain.
 */
using System.Net.Sockets;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Trident;

namespace NnmMessaging.MelderiaDebug
{
    /// <summary>
    /// Takes a stream of data and interprets it as MelderiaDebugMessage(s)
    /// </summary>
    public class MelderiaDebugMessageFactory
    {
        /// <summary>
        /// The members must stay in wire order because the parser advances with state++. OP_CODE1
        /// is also the default state a new factory starts in.
        /// </summary>
        private enum NdmfState
        {
            OP_CODE1,
            OP_CODE2,
            LEN1,
            LEN2,
            LEN3,
            HCRC1,
            HCRC2,
            BODY,
            BCRC1,
            BCRC2
        }; 

        MemoryStream header = new MemoryStream();
        MemoryStream body = new MemoryStream();
        NdmfState state;
        /// <summary>
        /// crc16 is reused for both the header and the body checksum, and each time it is built
        /// from two bytes.
        /// </summary>
        int opCode, len, crc16;
        public Queue<MelderiaDebugMessage> MsgList = new Queue<MelderiaDebugMessage>();

        /// <summary>
        /// Returns true if at least one message was queued during this call, and more than one may
        /// be queued. The len parameter hides the length field, which is why the field is written
        /// as this.len.
        /// </summary>
        public bool Process(byte[] buf, int start, int len)
        {
            bool haveMessage = false;

            for(int i=start;i<start+len;i++)
            {
                switch (state)
                {
                        case NdmfState.OP_CODE1:
                            header.WriteByte(buf[i]);
                            state++;
                            break;
                        case NdmfState.OP_CODE2:
                            header.WriteByte(buf[i]);
                            state++;
                            break;
                        case NdmfState.LEN1:
                            header.WriteByte(buf[i]);
                            state++;
                            break;
                        case NdmfState.LEN2:
                            header.WriteByte(buf[i]);
                            state++;
                            break;
                        case NdmfState.LEN3:
                            header.WriteByte(buf[i]);
                            state++;
                            break;
                        case NdmfState.HCRC1:
                            // The CRC arrives high byte first, so the bytes 0x12 and then 0x34
                            // give 0x1234.
                            crc16 = buf[i] << 8;
                            state++;
                            break;
                        case NdmfState.HCRC2:
                            crc16 |= buf[i];
                            // The checksum covers only the five header bytes written so far, not
                            // the CRC bytes.
                            if (ByteShift.GetCrc16CCITT(header.ToArray()) == crc16)
                            {
                                //decode header, fill our attributes
                                header.Position = 0;
                                opCode = ByteShift.GetUint16(header);
                                // The 24-bit length allows bodies of up to 16777215 bytes.
                                this.len = ByteShift.GetUint24FromBuf(header);
                                // A zero-length frame has no body and no body CRC, so it is
                                // dispatched at once and parsing restarts at the next byte.
                                if (this.len == 0)
                                {
                                    haveMessage = true;
                                    ProcessMessage();
                                    header = new MemoryStream();
                                    state = NdmfState.OP_CODE1; //reset, got our message with no body
                                    break;
                                }
                                else
                                {
                                    body.SetLength(0);
                                    state++;
                                }
                            }
                            else
                            {
                                // header was bungled, restart
                                header = new MemoryStream();
                                // A failed header check drops the five bytes and treats the very
                                // next byte as a new opcode; the discarded bytes are not searched
                                // again.
                                state = NdmfState.OP_CODE1;
                            }
                            break;
                        case NdmfState.BODY: //write the body bytes
                            body.WriteByte(buf[i]);
                            if (body.Length == this.len)
                            {//we have a complete body
                                state++;
                            }
                            break;
                        case NdmfState.BCRC1:
                            crc16 = buf[i] << 8;
                            state++;
                            break;
                        case NdmfState.BCRC2:
                            crc16 |= buf[i];
                            // A body whose CRC fails is dropped silently. Either way, the parser
                            // goes back to waiting for a new header.
                            if (ByteShift.GetCrc16CCITT(body.ToArray()) == crc16)
                            {
                                haveMessage = true;
                                ProcessMessage();
                            }
                            //restart
                            state = NdmfState.OP_CODE1;
                            body = new MemoryStream();
                            header = new MemoryStream();
                            break;
                }
            }
            return haveMessage;
        }

        void ProcessMessage()
        {
            // Rewinds the body so that the decoder reads from its first byte.
            body.Position = 0;
            MelderiaDebugMessage m = null;
            // Only opcodes 2, 5 and 6 map to message types. Frames with any other opcode pass
            // their checks but are discarded.
            switch (opCode)
            {
                case 2:
                    m = new NdmSendText();
                    m.Decode(body, len);
                    break;
                case 5:
			        m = new NdmErrorLogResp();
                    m.Decode(body, len);
                    break;
                case 6:
			        m = new NdmGenerateUnits();
                    m.Decode(body, len);
								break;
            }

            if (m != null)
            {
                MsgList.Enqueue(m);
            }
        }
    }
}

/*
 * Writes and reads version 1 event log streams. Each event is framed as four magic bytes, a 2-byte
 * event type, an 8-byte timestamp, a 2-byte body length, a CRC-16-CCITT over those 16 header
 * bytes, the body, and a CRC-16-CCITT over the body. Encode writes a file header and then one
 * frame per event. DecodeEvent is a byte-at-a-time state machine that keeps its state, counters
 * and partial field buffers in fields. A call that reaches the end of a seekable stream mid-frame
 * returns null, and the next call resumes where it stopped. After a magic mismatch or a CRC
 * failure it repositions the stream, so calling again rescans for the next valid frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaEventFactoryVersion1 : MelderiaEventFactory
    {
        public const int EV_LG_ENCODER_VERSION = 1;

        public enum MagicNumberBytes
        {
            BYTE_1 = 0xDA,
            BYTE_2 = 0x7A,
            BYTE_3 = 0xBA,
            BYTE_4 = 0x53
        }

        /// <summary>
        /// This frame marker is written by EncodeEvent and expected by DecodeEvent and
        /// CalculateHeaderCrc. Changing any of these bytes makes frames written with the old bytes
        /// unreadable.
        /// </summary>
        private const Byte MAGIC_BYTE_1 = 0xCA;
        private const Byte MAGIC_BYTE_2 = 0xBE;
        private const Byte MAGIC_BYTE_3 = 0xD0;
        private const Byte MAGIC_BYTE_4 = 0x0D;

        /// <summary>
        /// Field widths in bytes; each decoding state counts bytes up to its width before moving
        /// on. A frame with an N-byte body takes 18 + N bytes, so a 3-byte body gives a 23-byte
        /// frame.
        /// </summary>
        private const int EVENT_TYPE_SIZE = sizeof(UInt16);
        private const int TIME_STAMP_SIZE = sizeof(UInt64);
        private const int BODY_LEN_SIZE = sizeof(UInt16);
        private const int HEADER_CRC_SIZE = sizeof(UInt16);
        private const int BODY_CRC_SIZE = sizeof(UInt16);

        /// <summary>
        /// Collection buffers for each field of the frame being parsed. ResetState replaces them
        /// all, which discards any partial data.
        /// </summary>
        private MemoryStream streamEventType = new MemoryStream(EVENT_TYPE_SIZE);
        private MemoryStream streamTimeStamp = new MemoryStream(TIME_STAMP_SIZE);
        private MemoryStream streamBodyLength = new MemoryStream(BODY_LEN_SIZE);
        private MemoryStream streamHeaderCrc = new MemoryStream(HEADER_CRC_SIZE);
        private MemoryStream streamBody = new MemoryStream();
        private MemoryStream streamBodyCrc = new MemoryStream(BODY_CRC_SIZE);

        /// <summary>
        /// The states run in declaration order. BumpState relies on that order, since it advances
        /// by adding 1.
        /// </summary>
        private enum MelderiaEventPaserStates
        {
            PARSING_MAGIC_NUMBER_BYTE_1,
            PARSING_MAGIC_NUMBER_BYTE_2,
            PARSING_MAGIC_NUMBER_BYTE_3,
            PARSING_MAGIC_NUMBER_BYTE_4,
            PARSING_EVENT_TYPE,
            PARSING_TIME_STAMP,
            PARSING_BODY_LENGTH,
            PARSING_HEADER_CRC,
            PARSING_BODY,
            PARSING_BODY_CRC
        }

        public override Int32 EncoderVersion
        {
            get { return EV_LG_ENCODER_VERSION; }
        }

        /// <summary>
        /// The parser position persists between DecodeEvent calls. stageCount counts the bytes
        /// consumed so far in the current state.
        /// </summary>
        private MelderiaEventPaserStates parserState = MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_1;
        private Int32 stageCount = 0;
        private MelderiaEvent currentNe;
        private Int64 eventStartPosition;

        /// <summary>
        /// Resume points used after a CRC failure; bodyLen holds the value read from the length
        /// field.
        /// </summary>
        private Int64 eventTypeStartPosition = 0;
        private Int64 bodyStartPos = 0;
        private Int32 bodyLen = 0;

        /// <summary>
        /// Loops while bytes remain, no error has occurred and isCancel is clear. It returns the
        /// first event whose header CRC and body CRC both match. It returns null if it stopped on a
        /// magic mismatch, a CRC failure or the end of the stream.
        /// </summary>
        public override MelderiaEvent DecodeEvent(System.IO.Stream s)
        {
            MelderiaEvent ret = null;
            bool parseError = false;

            while (s.Position < s.Length && !parseError && !isCancel)
            {
                switch (parserState)
                {
                    case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_1:
                        {
                            // A mismatch here consumes the byte without rewinding, so each failed
                            // call advances the scan by one byte.
                            if (s.ReadByte() == MAGIC_BYTE_1)
                            {
                                this.eventStartPosition = s.Position;
                                this.BumpState();
                            }
                            else
                            {
                                this.ResetState();
                                parseError = true;
                            }
                            break;
                        }

                        case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_2:
                        {
                            if (s.ReadByte() == MAGIC_BYTE_2)
                            {
                                this.BumpState();
                            }
                            else
                            {
                                this.ResetState();
                                // The mismatched byte is pushed back, so the next scan tests it
                                // again as a possible first magic byte.
                                s.Position -= 1;
                                parseError = true;
                            }
                            break;
                        }

                        case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_3:
                        {
                            if (s.ReadByte() == MAGIC_BYTE_3)
                            {
                                this.BumpState();
                            }
                            else
                            {
                                this.ResetState();
                                s.Position -= 1;
                                parseError = true;
                            }
                            break;
                        }

                        case MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_4:
                        {
                            if (s.ReadByte() == MAGIC_BYTE_4)
                            {
                                this.BumpState();
                            }
                            else
                            {
                                this.ResetState();
                                s.Position -= 1;
                                parseError = true;
                            }
                            break;
                        }

                        case MelderiaEventPaserStates.PARSING_EVENT_TYPE:
                            {
                                stageCount++;
                                streamEventType.WriteByte((Byte)s.ReadByte());

                                if (stageCount == 1)
                                {
                                    // Recorded after the first type byte is consumed, stepping back
                                    // one byte so it points at the start of the type field. A header
                                    // CRC failure resumes scanning from here.
                                    this.eventTypeStartPosition = s.Position - 1;
                                }

                                if (stageCount == EVENT_TYPE_SIZE)
                                {
                                    streamEventType.Position = 0;
                                    // Builds the event object for this type. A null result marks
                                    // an unrecognized type, which is handled after the header CRC
                                    // check.
                                    currentNe = this.ParseEventIdToEvent(this.streamEventType);
                                    this.BumpState();
                                }
                                break;
                            }

                        case MelderiaEventPaserStates.PARSING_TIME_STAMP:
                            {
                                stageCount++;
                                streamTimeStamp.WriteByte((Byte)s.ReadByte());

                                if (stageCount == TIME_STAMP_SIZE)
                                {
                                    streamTimeStamp.Position = 0;
                                    if (currentNe != null)
                                    {
                                        // For an unrecognized type the timestamp bytes are still
                                        // collected for the header CRC but not stored.
                                        currentNe.TimeStamp = (Int64)ByteShift.GetUint64(streamTimeStamp);
                                    }
                                    this.BumpState();
                                }
                                break;
                            }

                        case MelderiaEventPaserStates.PARSING_BODY_LENGTH:
                            {
                                stageCount++;
                                streamBodyLength.WriteByte((Byte)s.ReadByte());

                                if (stageCount == BODY_LEN_SIZE)
                                {
                                    streamBodyLength.Position = 0;
                                    // The value is at most 65535; PARSING_BODY reads exactly this
                                    // many bytes.
                                    bodyLen = ByteShift.GetUint16(streamBodyLength);
                                    this.BumpState();
                                }

                                break;
                            }

                        case MelderiaEventPaserStates.PARSING_HEADER_CRC:
                            {
                                stageCount++;

                                streamHeaderCrc.WriteByte((Byte)s.ReadByte());

                                if (stageCount == HEADER_CRC_SIZE)
                                {
                                    streamHeaderCrc.Position = 0;
                                    Int32 crc1 = ByteShift.GetUint16(streamHeaderCrc);
                                    // The CRC is recomputed from the collected bytes, so a
                                    // corrupted type, timestamp or length is caught before bodyLen
                                    // is used to consume or skip bytes.
                                    Int32 crc2 = this.CalculateHeaderCrc();

                                    if (crc1.Equals(crc2))
                                    {
                                        if (currentNe != null)
                                        {
                                            this.BumpState();
                                        }
                                        else
                                        {
                                            // unknown event don't perform body crc
                                            // just skip to next event
                                            s.Position += (bodyLen + BODY_CRC_SIZE);
                                            // Resetting to the first magic state lets this same
                                            // call carry on to the next frame. For bodyLen 3, the
                                            // skip above passes 5 bytes.
                                            this.ResetState();
                                        }
                                    }
                                    else
                                    {
                                        // might be corrupted, there might be another event inside
                                        // so we revert back to eventTypeStartPosition
                                        s.Position = this.eventTypeStartPosition;
                                        this.ResetState();
                                        // Returning null ends the call; a retry rescans from just
                                        // after the four magic bytes.
                                        parseError = true;
                                    }
                                }
                                break;
                            }

                        case MelderiaEventPaserStates.PARSING_BODY:
                            {
                                if (stageCount == 0)
                                {
                                    // Recorded once, before the first body byte, as the rescan
                                    // point for a body CRC failure.
                                    this.bodyStartPos = s.Position;
                                }
                                if (bodyLen > 0)
                                {
                                    stageCount++;
                                    streamBody.WriteByte((Byte)s.ReadByte());

                                    if (stageCount >= bodyLen)
                                    {
                                        this.BumpState();
                                    }
                                }
                                else
                                {
                                    // A zero-length body has nothing to read, so the state
                                    // advances without consuming a byte. The body CRC is then
                                    // taken over an empty buffer.
                                    this.BumpState();
                                }
                                break;
                            }

                         case MelderiaEventPaserStates.PARSING_BODY_CRC:
                            {
                                stageCount++;

                                streamBodyCrc.WriteByte((Byte)s.ReadByte());

                                if (stageCount == BODY_CRC_SIZE)
                                {
                                    streamBodyCrc.Position = 0;
                                    Int32 crc1 = ByteShift.GetUint16(this.streamBodyCrc);

                                    streamBody.Position = 0;
                                    // ToArray copies the whole buffer regardless of Position.
                                    Int32 crc2 = ByteShift.GetCrc16CCITT(streamBody.ToArray(), 0, (Int32)streamBody.Length);

                                    if (crc1.Equals(crc2))
                                    {
                                        streamBody.Position = 0;
                                        currentNe.DecodeBody(streamBody);
                                        // This is not an error: once an event is complete,
                                        // parseError doubles as the loop exit.
                                        parseError = true;
                                        ret = currentNe;
                                    }
                                    else
                                    {
                                        // The rescan resumes at the first body byte, so a valid
                                        // frame inside a corrupted body can still be found.
                                        s.Position = this.bodyStartPos;
                                        this.ResetState();
                                        parseError = true;
                                    }
                                }
                                break;
                            }
                }
            }

            if (ret != null)
            {
                // Only a successful decode resets here. Failures already reset in place, and a
                // return at end of stream keeps the partial state for the next call.
                this.ResetState();
            }

            return ret;
        }

        private void BumpState()
        {
            // This relies on the enum values being consecutive from zero. Stepping past the last
            // state resets the parser to its first state.
            parserState = parserState + 1;
            stageCount = 0;
            if (((Int32)parserState) >= Enum.GetValues(typeof(MelderiaEventPaserStates)).Length)
            {
                this.ResetState();
            }
        }

        private Int32 CalculateHeaderCrc()
        {
            // Rebuilds the same 16 bytes that EncodeEvent hashes (magic, type, timestamp and
            // length) from the collected field buffers, so both sides compute the CRC over
            // identical input.
            MemoryStream ms = new MemoryStream();

            ms.WriteByte(MAGIC_BYTE_1);
            ms.WriteByte(MAGIC_BYTE_2);
            ms.WriteByte(MAGIC_BYTE_3);
            ms.WriteByte(MAGIC_BYTE_4);
            
            ms.Write(streamEventType.ToArray(), 0, (Int32)(streamEventType.Length));
            ms.Write(streamTimeStamp.ToArray(), 0, (Int32)(streamTimeStamp.Length));
            ms.Write(streamBodyLength.ToArray(), 0, (Int32)(streamBodyLength.Length));

            Int32 crc = ByteShift.GetCrc16CCITT(ms.ToArray());

            return crc;
        }

        /// <summary>
        /// The buffers are replaced with new instances rather than rewound, so no leftover bytes
        /// from an abandoned frame reach the next one. The stream position is left unchanged.
        /// </summary>
        public override void ResetState()
        {
            parserState = MelderiaEventPaserStates.PARSING_MAGIC_NUMBER_BYTE_1;
            stageCount = 0;
            currentNe = null;

            eventTypeStartPosition = 0;
            bodyLen = 0;
            bodyStartPos = 0;

            streamEventType = new MemoryStream(EVENT_TYPE_SIZE);
            streamTimeStamp = new MemoryStream(TIME_STAMP_SIZE);
            streamBodyLength = new MemoryStream(BODY_LEN_SIZE);
            streamHeaderCrc = new MemoryStream(HEADER_CRC_SIZE);
            streamBody = new MemoryStream();
            streamBodyCrc = new MemoryStream(BODY_CRC_SIZE);
        }

        /// <summary>
        /// Writes one file header followed by frames. Cancellation is checked after each event, so
        /// the event being written is always completed.
        /// </summary>
        public override void Encode(List<MelderiaEvent> eventList, Stream os)
        {
            this.EncodeHeader(os);
            foreach (MelderiaEvent ne in eventList)
            {
                this.EncodeEvent(ne, os);
                if (isCancel)
                {
                    break;
                }
            }
        }

        public override void EncodeHeader(Stream os)
        {
            MelderiaEvLgFileHeader header = new MelderiaEvLgFileHeader();
            header.EncoderVersion = this.EncoderVersion;
            header.Encode(os);
        }

        public override void EncodeEvent(MelderiaEvent ne, Stream os)
        {
            // The body is encoded first because its length and its CRC go into the header.
            MemoryStream streamBody = new MemoryStream();
            ne.EncodeBody(streamBody);

            MemoryStream streamHeader = new MemoryStream();
            streamHeader.WriteByte(MAGIC_BYTE_1);
            streamHeader.WriteByte(MAGIC_BYTE_2);
            streamHeader.WriteByte(MAGIC_BYTE_3);
            streamHeader.WriteByte(MAGIC_BYTE_4);
           
            ByteShift.PutUint16(ne.EventType, streamHeader);
            ByteShift.PutUint64((UInt64)ne.TimeStamp, streamHeader);
            // The length is written in two bytes, so a body must stay within 65535 bytes for
            // DecodeEvent to read it back.
            ByteShift.PutUint16((Int32)streamBody.Length, streamHeader);

            Int32 headerCrc = ByteShift.GetCrc16CCITT(streamHeader.ToArray());
            Int32 bodyCrc = ByteShift.GetCrc16CCITT(streamBody.ToArray());

            // The output order matches the decoder's states: header, header CRC, body, body CRC.
            os.Write(streamHeader.ToArray(),0,(Int32)(streamHeader.Length));
            ByteShift.PutUint16(headerCrc, os);
            os.Write(streamBody.ToArray(), 0, (Int32)(streamBody.Length));
            ByteShift.PutUint16(bodyCrc, os);
        }
    }
}

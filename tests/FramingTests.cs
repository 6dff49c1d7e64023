/*
 * Checks that the Melderia and XRT message factories both frame an NnmPing with the same bytes at
 * fixed offsets and decode their own frame back. A frame with a damaged CRC must be dropped and
 * reported through BadCRCEvent.
 */
using System;
using System.IO;
using NnmMessaging;
using Xunit;

namespace Tests
{
    public class FramingTests
    {
        static NnmPing MakePing()
        {
            NnmPing ping = new NnmPing();
            // Every byte of NanoSent differs, so a byte-order or offset slip changes the decoded
            // value.
            ping.NanoSent = 0x0102030405060708UL;
            for (int i = 0; i < 16; i++)
            {
                // MessageId bytes run from 0xA0 to 0xAF.
                ping.MessageId.val[i] = (byte)(0xA0 + i);
            }
            return ping;
        }

        static NetMsgFactory MakeFactory(string kind)
        {
            return kind == "xrt" ? (NetMsgFactory)new XrtNetMsgFactory() : new MelderiaNetMsgFactory();
        }

        [Theory]
        [InlineData("melderia")]
        [InlineData("xrt")]
        public void FrameIsDecodedBackWithItsIdAndBody(string kind)
        {
            NetMsgFactory fac = MakeFactory(kind);
            byte[] frame = fac.PrepMelderiaNetMsg(MakePing()).ToArray();

            // op 0x0028, flags, id, length 8, header CRC; body; body CRC (CRC-16 poly 0x1021, xor-out 0xFFFF)
            Assert.Equal(new byte[] { 0x00, 0x28, 0x00 }, Sub(frame, 0, 3));
            // Offset 19 holds the length and header CRC; the body then runs from 25 to 32, and its
            // CRC sits at 33.
            Assert.Equal(new byte[] { 0x00, 0x00, 0x00, 0x08, 0x21, 0x70 }, Sub(frame, 19, 6));
            Assert.Equal(new byte[] { 0x89, 0x53 }, Sub(frame, 33, 2));

            // Read returns true once a complete, valid message has been queued into readMsgs.
            Assert.True(fac.Read(frame, 0, frame.Length));
            NnmPing back = Assert.IsType<NnmPing>(fac.readMsgs.Dequeue());
            Assert.True(back.MessageId.Equals(MakePing().MessageId));
            Assert.Equal(0x0102030405060708UL, back.NanoSent);
        }

        [Fact]
        public void FrameWithBadCrcIsDropped()
        {
            NetMsgFactory fac = new XrtNetMsgFactory();
            bool badCrc = false;
            fac.BadCRCEvent += delegate { badCrc = true; };
            byte[] frame = fac.PrepMelderiaNetMsg(MakePing()).ToArray();
            // Byte 27 lies inside the body, so the body CRC at 33 no longer matches and nothing
            // may be queued.
            frame[27] ^= 0xFF;

            Assert.False(fac.Read(frame, 0, frame.Length));
            Assert.True(badCrc);
            Assert.Empty(fac.readMsgs);
        }

        /// <summary>
        /// Copies len bytes from start; Array.Copy throws if the range runs past the end of b.
        /// </summary>
        static byte[] Sub(byte[] b, int start, int len)
        {
            byte[] r = new byte[len];
            Array.Copy(b, start, r, 0, len);
            return r;
        }
    }
}

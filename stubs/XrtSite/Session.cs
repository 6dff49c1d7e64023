// Stand-in XRT 9000 site controller: one client connection, its reader thread and its pings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using NnmMessaging;
using Trident;

namespace XrtSite
{
    public partial class Session
    {
        private Site site;
        private Socket sock;
        private FrameReader reader = new FrameReader();
        private Timer pinger;
        public string Name;

        public bool Xrt;                /**< the client opened with NnmXrtChallengeConnect (the program), not NnmChallengeConnect (the library) */
        public byte[] Challenge;        /**< the challenge bytes last sent */
        public bool Challenged;         /**< the client answered the challenge */
        public string User;             /**< the user name once a token, access or login request authorised the session */
        public NnmPing LastPing;        /**< the last ping sent */
        public NnmPong LastPong;        /**< the last pong received */

        public Session(Site site, Socket sock)
        {
            this.site = site;
            this.sock = sock;
            sock.NoDelay = true;
            Name = sock.RemoteEndPoint.ToString();
        }

        public void Start()
        {
            Thread t = new Thread(ReadFrames);
            t.IsBackground = true;
            t.Start();
            pinger = new Timer(delegate { Ping(); }, null, site.PingIntervalMs, site.PingIntervalMs);
        }

        private void ReadFrames()
        {
            byte[] buf = new byte[16384];
            int n;
            try
            {
                while ((n = sock.Receive(buf)) > 0)
                {
                    reader.Read(buf, 0, n);
                    // Drained whatever Read returns
                    while (reader.Frames.Count > 0)
                    {
                        site.Dispatch(this, new Request(reader.Frames.Dequeue()));
                    }
                }
            }
            catch (Exception)
            {
            }
            Close();
            Console.WriteLine("{0} closed", Name);
        }

        public void Ping()
        {
            NnmPing ping = new NnmPing();
            ping.NanoSent = (ulong)DateTime.UtcNow.Ticks * 100;
            LastPing = ping;
            Send(ping);
        }

        /// <summary>
        /// Frames the message with the library's framing and writes it in one call.
        /// </summary>
        public void Send(MelderiaNetMsg m)
        {
            byte[] frame = reader.PrepMelderiaNetMsg(m).ToArray();
            Console.WriteLine("{0} out 0x{1:X4} {2} len {3}", Name, m.OpCode, m.GetType().Name, m.Len);
            try
            {
                lock (sock)
                {
                    sock.Send(frame);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Reply(Request r, MelderiaNetMsg m)
        {
            m.MessageId = new Tuuid(r.MessageId);
            Send(m);
        }

        public void ReplyRaw(Request r, int opCode, byte[] body)
        {
            Reply(r, new RawMsg(opCode, body));
        }

        public void Ack(Request r)
        {
            Reply(r, new NnmAck());
        }

        public void Nak(Request r, int reason)
        {
            MemoryStream body = new MemoryStream();
            ByteShift.PutUint16(reason, body);
            ReplyRaw(r, NnmNak.OP_CODE, body.ToArray());
        }

        public void Close()
        {
            if (pinger != null)
            {
                pinger.Dispose();
            }
            sock.Close();
            site.Remove(this);
        }

        /// <summary>
        /// The library's frame reader; it keeps each checked frame (header and body) whole.
        /// </summary>
        private class FrameReader : NetMsgFactory
        {
            public Queue<byte[]> Frames = new Queue<byte[]>();

            public override bool ProcessMsg()
            {
                Frames.Enqueue(msg.ToArray());
                return true;
            }
        }

        /// <summary>
        /// A reply whose body is written by hand, for the classes that have no Encode.
        /// </summary>
        private class RawMsg : MelderiaNetMsg
        {
            private int opCode;
            private byte[] body;

            public RawMsg(int opCode, byte[] body)
            {
                this.opCode = opCode;
                this.body = body;
            }

            public override int OpCode
            {
                get { return opCode; }
            }

            public override void Encode(Stream s)
            {
                Len = body.Length;
                base.Encode(s);
                s.Write(body, 0, body.Length);
            }
        }
    }
}

using System;
using Trident;
using System.IO;

namespace NnmMessaging.EventLog
{
    /* 
        M-T        : MelderiaBootEvent
        Concerns   : Equipment boots up
        M-D        : Equipment boots up
        Notes      : A record of the boot event and the software version that was booting up.
        Field      : Version, 64 bit u_int, Software version code
        MA LSS
    */
    public class MelderiaBootEvent : MelderiaEvent
    {
        public const int EV_TYPE = 4;
        public Int64 Version;       

        public override String Details
        {
            get {                 
                // a is not masked, so it takes every bit from 40 upward. For example
                // 0x0000010203040005 gives a=1, b=2, c=3, d=4, e=5.
                int a = (int)(Version >> 40);
                int b = (int)((Version >> 32) & 0xFF);
                int c = (int)((Version >> 24) & 0xFF);
                int d = (int)((Version >> 16) & 0xFF);
                int e = (int)(Version & 0xFFFF);
                return String.Format(Translator.Lang.Get("@MelderiaBootEvent_KEY_1"), a, b, c, d,e);
            }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            // Casting to ulong keeps the bit pattern, so a negative Version still round-trips
            // through DecodeBody.
            ByteShift.PutUint64((ulong)Version, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            Version = (Int64)(ByteShift.GetUint64(ios));
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override String Title
        {
            get { return "Boot"; }
        }
    }
}

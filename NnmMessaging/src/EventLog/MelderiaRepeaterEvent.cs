/*
 * Event-log record of type 2 for a repeater connect or disconnect: a state byte, 32-bit repeater
 * number, slot byte, address string and 16-bit port, written and read in that order. Details picks
 * the connected or disconnected text and formats the other fields into it.
 */
using System.IO;

using Trident;

namespace NnmMessaging.EventLog
{
    public class MelderiaRepeaterEvent : MelderiaEvent
    {
        public const int EV_TYPE = 2;

        public bool IsConnected = false;
        public long RepeaterNo = 0;
        public int SlotNo = 0;
        public string IpAddress = "";
        public int Port = 0;

        public MelderiaRepeaterEvent() { }

        public override string Details
        {
            get
            {
                string ipString = IpAddress;
                if (IpAddress.Length > 0)
                {
                    ipString = IpAddress.Remove(0, 1);
                }
                return string.Format(Translator.Lang.Get("@MelderiaRepeaterEvent_KEY_1"),
                    IsConnected ? Translator.Lang.Get("@MelderiaRepeaterEvent_KEY_2") : Translator.Lang.Get("@MelderiaRepeaterEvent_KEY_3"),
                    RepeaterNo, SlotNo, ipString, Port);
            }
        }

        public override void EncodeBody(Stream os)
        {
            os.WriteByte((byte)(IsConnected ? 1 : 0));
            ByteShift.PutUint32(RepeaterNo, os);
            // The slot is written as one byte, so only values 0 to 255 survive a round trip.
            os.WriteByte((byte)SlotNo);
            StringByteShift.PutString(IpAddress, os);
            ByteShift.PutUint16(Port, os);
        }

        public override void DecodeBody(Stream ios)
        {
            // Any nonzero byte reads as connected.
            IsConnected = (ios.ReadByte() == 0) ? false : true;
            RepeaterNo = ByteShift.GetUint32(ios);
            SlotNo = ios.ReadByte();
            IpAddress = StringByteShift.GetString(ios);
            Port = ByteShift.GetUint16(ios);
        }

        public override int EventType
        {
            get
            {
                return MelderiaRepeaterEvent.EV_TYPE;
            }
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaRepeaterEvent_KEY_4");
            }
        }
    }
}

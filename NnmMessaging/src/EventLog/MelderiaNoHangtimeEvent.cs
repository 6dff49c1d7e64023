/*
 * Carries the peer id of a hangtime repeater whose entry is to be removed, as event type 21 with a
 * one-field body and a translated title and details.
 */
using System;
using System.Net.Sockets;
using System.IO;
using Trident;


namespace NnmMessaging.EventLog
{
    /* 
        M-T        : MelderiaNoHangTimeEvent
        Notes      : MelderiaNoHangTimeEvent Telling GUI to delete hangtime entry
        Field      : PeerId, the PeerId of hangtime repeater to be deleted
        MA LSS
    */
    public class MelderiaNoHangTimeEvent : MelderiaEvent
    {
        public const int EV_TYPE = 21;

        public int PeerId;
      
        public MelderiaNoHangTimeEvent()
        {

        }

        /// <summary>
        /// Takes a long id and stores it as int, and the body then encodes it with PutUint16.
        /// </summary>
        public MelderiaNoHangTimeEvent(long remotePeerId)
        {
             PeerId = (int)remotePeerId;
        }


        public override String Details
        {
            get {
                return String.Format(Translator.Lang.Get("@MelderiaNoHangTimeEvent_KEY_1"), PeerId);
                         }
        }

        public override void EncodeBody(System.IO.Stream os)
        {
            // The whole body is this single 16-bit value, and DecodeBody reads the same width
            // back, so both sides must change together.
            ByteShift.PutUint16(PeerId, os);
        }

        public override void DecodeBody(System.IO.Stream ios)
        {
            PeerId = ByteShift.GetUint16(ios);
        }

        public override int EventType
        {
            get { return MelderiaNoHangTimeEvent.EV_TYPE; }
        }

        public override String Title
        {
            get { return Translator.Lang.Get("@MelderiaNoHangTimeEvent_KEY_2"); }
        }
    }
}

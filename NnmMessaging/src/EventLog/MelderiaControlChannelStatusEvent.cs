/*
 * Event log entry of type 13 recording whether the control channel is online. Its body is a single
 * byte: 1 for online, 0 for offline. Details fills its template with one of two localized words
 * chosen by that state.
 */
using System.IO;
using static NnmMessaging.Translator;

namespace NnmMessaging.EventLog
{
    public class MelderiaControlChannelStatusEvent : MelderiaEvent
    {
        public const int EV_TYPE = 13;

        /// <summary>
        /// Defaults to online when the parameterless constructor is used, until DecodeBody or the
        /// setter changes it.
        /// </summary>
        private bool isOnline = true;

        public MelderiaControlChannelStatusEvent()
        {
        }

        public MelderiaControlChannelStatusEvent(bool isOnline)
        {
            this.isOnline = isOnline;
        }

        public bool IsOnline
        {
            get
            {
                return isOnline;
            }
            set
            {
                isOnline = value;
            }
        }

        public override void EncodeBody(Stream os)
        {
            os.WriteByte((byte)(isOnline ? 1 : 0));
        }

        public override void DecodeBody(Stream ios)
        {
            // Any nonzero value reads as online, including the -1 that ReadByte returns at end of
            // stream.
            this.isOnline = (ios.ReadByte() == 0 ? false : true);
        }

        public override int EventType
        {
            get { return EV_TYPE; }
        }

        public override string Title
        {
            get { return Lang.Get("@MelderiaControlChannelStatusEvent_KEY_1"); }
        }

        public override string Details
        {
            get
            {
                return string.Format(Lang.Get("@MelderiaControlChannelStatusEvent_KEY_2"), (isOnline ? Lang.Get("@MelderiaControlChannelStatusEvent_KEY_3") : Lang.Get("@MelderiaControlChannelStatusEvent_KEY_4")));
            }
        }
    }
}

/*
 * Log event of type 15 with no body of its own. EncodeBody and DecodeBody are empty, and the title
 * and details are fixed localized strings.
 */
using System.IO;
using static NnmMessaging.Translator;

namespace NnmMessaging.EventLog
{
    public class MelderiaControllerStateSwitchEvent : MelderiaEvent
    {
        public const int EV_TYPE = 15;

        /// <summary>
        /// The title is looked up once per instance, at construction, while Details calls Lang.Get
        /// each time it is read.
        /// </summary>
        private string EVENT_TITLE = Lang.Get("@MelderiaControllerStateSwitchEvent_KEY_1");

        public override int EventType
        {
            get
            {
                return EV_TYPE;
            }
        }

        public override string Title
        {
            get
            {
                return EVENT_TITLE;
            }
        }

        public override string Details
        {
            get
            {
                return Lang.Get("@MelderiaControllerStateSwitchEvent_KEY_2");
            }
        }

        /// <summary>
        /// No bytes are written here, and DecodeBody consumes none, so the two stay matched.
        /// </summary>
        public override void EncodeBody(Stream os)
        {
        }

        public override void DecodeBody(Stream ios)
        {
        }
    }
}

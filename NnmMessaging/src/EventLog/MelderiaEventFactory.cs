/*
 * Base for event-log codecs, one encoder version each: a concrete factory writes a header and
 * events to a stream and decodes events back one at a time. ProcessStream starts at the stream's
 * beginning, lets MelderiaEventFactoryFactory pick a factory from the stream, then calls that
 * factory's DecodeEvent until the stream is used up. Each event record's 16-bit type id goes
 * through ParseEventIdToEvent, which maps it via GetEventFromEventId to a new, empty event of the
 * matching class. Stop sets a cancel flag that subclasses can read while they work.
 */
using System.Collections.Generic;
using System.IO;

namespace NnmMessaging.EventLog
{
    public abstract class MelderiaEventFactory
    {
        /// <summary>
        /// volatile so a true written by Stop on one thread is seen by code reading the flag on
        /// another thread without locking.
        /// </summary>
        protected volatile bool isCancel;

        public abstract int EncoderVersion { get; }
        public abstract MelderiaEvent DecodeEvent(Stream s);
        public abstract void Encode(List<MelderiaEvent> eventList, Stream s);
        public abstract void EncodeEvent(MelderiaEvent ne, Stream os);
        public abstract void EncodeHeader(Stream os);
        public abstract void ResetState();

        /// <summary>
        /// Only sets the flag; ProcessStream does not check it, so it has effect only where a
        /// subclass reads isCancel.
        /// </summary>
        public void Stop()
        {
            isCancel = true;
        }

        /// <summary>
        /// The events of a whole log file (file header, then records), read from its start with the
        /// parser its header names; records that fail to decode are skipped, and an empty file or
        /// one of an unknown encoder version gives none.
        /// </summary>
        public static List<MelderiaEvent> ProcessStream(Stream s)
        {
            List<MelderiaEvent> events = new List<MelderiaEvent>();
            // Rewinds first, so a stream already read or written is parsed from its start; setting
            // Position needs a seekable stream.
            s.Position = 0;
            // GetEventParser is never handed an empty stream; a null result, like the empty case,
            // skips the loop and returns an empty list.
            MelderiaEventFactory parser = s.Length > 0 ? MelderiaEventFactoryFactory.GetEventParser(s) : null;
            // The loop relies on each DecodeEvent call advancing Position; it ends once Position
            // reaches Length.
            while (parser != null && s.Position < s.Length)
            {
                MelderiaEvent ne = parser.DecodeEvent(s);
                if (ne != null)
                {
                    events.Add(ne);
                }
            }
            return events;
        }

        /// <summary>
        /// Reads the 2-byte type id at the stream's position and returns a new event of that type,
        /// or null for an id with no case in the switch; the body is left unread for the caller.
        /// </summary>
        protected MelderiaEvent ParseEventIdToEvent(Stream s)
        {
            MelderiaEvent e = null;

            int eventType = (int)Trident.ByteShift.GetUint16(s);
            e = GetEventFromEventId(eventType);

            return e;
        }

        // Static version of ParseEventIdToEvent() (see above)
        public static MelderiaEvent GetEventFromEventId(int eventType)
        {
            MelderiaEvent melderiaEvent = null;

            // Ids are not listed in numeric order (16 sits after 9, 14 before 13); the known ids
            // are 1 to 28 and 4096 to 4100, and any other id, 0 included, leaves the result null.
            switch (eventType)
            {
                case 1:
                    melderiaEvent = new MelderiaAtbEvent();
                    break;
                case 2:
                    melderiaEvent = new MelderiaRepeaterEvent();
                    break;
                case 3:
                    melderiaEvent = new MelderiaSiteConnectEvent();
                    break;
                case 4:
                    melderiaEvent = new MelderiaBootEvent();
                    break;
                case 5:
                    melderiaEvent = new MelderiaBsiEvent();
                    break;
                case 6:
                    melderiaEvent = new MelderiaLoginEvent();
                    break;
                case 7:
                    melderiaEvent = new MelderiaTimeUpdateEvent();
                    break;
                case 8:
                    melderiaEvent = new MelderiaBsiWithInfoEvent();
                    break;
                case 9:
                    melderiaEvent = new MelderiaBsiErrorEvent();
                    break;
                case 16:
                    melderiaEvent = new MelderiaEmergencyEvent();
                    break;
                case 10:
                    melderiaEvent = new MelderiaCcRoEvent();
                    break;
                case 11:
                    melderiaEvent = new MelderiaIntDetEvent();
                    break;
                case 12:
                    melderiaEvent = new MelderiaRptrAlrmEvent();
                    break;
                case 14:
                    melderiaEvent = new MelderiaAlertNotificationEmailFailedEvent();
                    break;
                case 13:
                    melderiaEvent = new MelderiaControlChannelStatusEvent();
                    break;
                case 17:
                    melderiaEvent = new MelderiaCodeplugOTAEvent();
                    break;
                case 15:
                    melderiaEvent = new MelderiaControllerStateSwitchEvent();
                    break;
                case 18:
                    melderiaEvent = new MelderiaControllerAbsentEvent();
                    break;
                case 19:
                    melderiaEvent = new MelderiaSwitchFailEvent();
                    break;
                case 20:
                    melderiaEvent = new MelderiaNewIntDetEvent();
                    break;
                case 21:
                    melderiaEvent = new MelderiaNoHangTimeEvent();
                    break;
                case 22:
                    melderiaEvent = new MelderiaUnconfirmedOTAEvent();
                    break;
                case 23:
                    melderiaEvent = new MelderiaRebootEvent();
                    break;
                case 24:
                    melderiaEvent = new MelderiaEmergencyConfigErrorEvent();
                    break;
                case 25:
                    melderiaEvent = new MelderiaDataGoaheadEvent();
                    break;
                case 26:
                    melderiaEvent = new MelderiaRepeaterReconnectEvent();
                    break;
                case 27:
                    melderiaEvent = new MelderiaSystemTimeStepBackEvent();
                    break;
                case 28:
                    melderiaEvent = new MelderiaRepeaterNoSupportEvent();
                    break;
                case 4096:
                    melderiaEvent = new AdccClientRegistrationEvent();
                    break;
                case 4099:
                    melderiaEvent = new AdccDataRegistrationPathEvent();
                    break;
                case 4097:
                    melderiaEvent = new AdccTalkpathRegistrationEvent();
                    break;
                case 4098:
                    melderiaEvent = new AdccAtrStatus();
                    break;
                case 4100:
                    melderiaEvent = new XrtBootEvent();
                    break;
            }

            return melderiaEvent;
        }
    }
}

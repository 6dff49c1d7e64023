// Stand-in site: the controller's event log. The events come from data/eventlog.txt, are held as
// the library's own event classes and are handed out as a log file in the library's format
// (file header, then version-1 records), by NnmEventLogInfo and by file transfer (type 144).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NnmMessaging;
using NnmMessaging.EventLog;
using NnmMessaging.Util;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// The file type NnmFileXferReq asks the event log by.
        /// </summary>
        public const int EVENT_LOG_FILE_TYPE = 144;

        public List<MelderiaEvent> EventLogEvents = new List<MelderiaEvent>();

        /// <summary>
        /// Lines "yyyy-MM-dd HH:mm:ss|event|value" (UTC); '#' starts a comment line.
        /// </summary>
        [OnLoad]
        void LoadEventLog(string dataDir)
        {
            string path = Path.Combine(dataDir, "eventlog.txt");
            if (File.Exists(path))
            {
                foreach (string line in DataLines(path))
                {
                    string[] f = line.Split('|');
                    MelderiaEvent e = NewEvent(f[1].Trim(), f[2].Trim());
                    DateTime dt = DateTime.SpecifyKind(DateTime.ParseExact(f[0].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
                    e.TimeStamp = (long)DateTimeHelper.DateTimeToUnixTimestamp(dt);
                    EventLogEvents.Add(e);
                }
            }
            FileSources[EVENT_LOG_FILE_TYPE] = EventLogFile;
        }

        static MelderiaEvent NewEvent(string type, string value)
        {
            switch (type)
            {
                case "Boot":
                    return new MelderiaBootEvent { Version = Convert.ToInt64(value, 16) };
                case "Login":
                    return new MelderiaLoginEvent { userName = value };
                case "TimeUpdate":
                    return new MelderiaTimeUpdateEvent { IpAddress = value };
                case "SiteConnect":
                    string[] v = value.Split(',');
                    return new MelderiaSiteConnectEvent { SiteNo = int.Parse(v[0]), IsConnected = v[1] == "1" };
                case "Reboot":
                    return new MelderiaRebootEvent { reason = (RebootReason)Enum.Parse(typeof(RebootReason), value) };
                default:
                    throw new InvalidDataException("eventlog.txt: unknown event " + type);
            }
        }

        /// <summary>
        /// The log file as the site keeps it; empty (no header either) when the log holds no
        /// events.
        /// </summary>
        public byte[] EventLogFile()
        {
            MemoryStream ms = new MemoryStream();
            if (EventLogEvents.Count > 0)
            {
                new MelderiaEventFactoryVersion1().Encode(EventLogEvents, ms);
            }
            return ms.ToArray();
        }

        [Handles(NnmEventLogInfo.OP_CODE)]
        void EventLogInfo(Session s, Request r)
        {
            NnmEventLogInfoResp resp = new NnmEventLogInfoResp();
            resp.Count = EventLogEvents.Count;
            resp.Size = EventLogFile().Length;
            s.Reply(r, resp);
        }

        [Handles(NnmEventLogClear.OP_CODE)]
        void EventLogClear(Session s, Request r)
        {
            EventLogEvents.Clear();
            s.Ack(r);
        }
    }
}

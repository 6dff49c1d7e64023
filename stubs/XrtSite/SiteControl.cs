// Stand-in XRT 9000 site controller, Site Control area: the site's clock, its network settings,
// the status of its links to the other sites, and the change of the login password.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NnmMessaging;
using Trident;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// The site's clock, as its difference from this machine's.
        /// </summary>
        public TimeSpan ClockOffset = TimeSpan.Zero;

        public string HostIp = "";
        public string NetMask = "";
        public string Gateway = "";
        public string NameServer1 = "";
        public string NameServer2 = "";

        /// <summary>
        /// The other sites this site's links are up to; the local site counts as connected.
        /// </summary>
        public List<int> ConnectedSites = new List<int>();

        /// <summary>
        /// data/sitecontrol.txt: lines key=value (HostIp, NetMask, Gateway, NameServer1,
        /// NameServer2, ConnectedSites as a comma-separated list of site numbers).
        /// </summary>
        [OnLoad]
        void LoadSiteControl(string dataDir)
        {
            foreach (string line in DataLines(Path.Combine(dataDir, "sitecontrol.txt")))
            {
                if (line.IndexOf('=') < 0)
                {
                    continue;
                }
                KeyValue(line, out string key, out string val);
                switch (key)
                {
                    case "HostIp": HostIp = val; break;
                    case "NetMask": NetMask = val; break;
                    case "Gateway": Gateway = val; break;
                    case "NameServer1": NameServer1 = val; break;
                    case "NameServer2": NameServer2 = val; break;
                    case "ConnectedSites":
                        foreach (string n in val.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            ConnectedSites.Add(int.Parse(n.Trim()));
                        }
                        break;
                }
            }
        }

        [Handles(NnmTimeGet.OP_CODE)]
        void TimeGet(Session s, Request r)
        {
            NnmTimeReturn ret = new NnmTimeReturn();
            ret.TimeString = (DateTime.Now + ClockOffset).ToString(NnmTimeSet.TIME_FORMAT, CultureInfo.InvariantCulture);
            s.Reply(r, ret);
        }

        [Handles(NnmTimeSet.OP_CODE)]
        void TimeSet(Session s, Request r)
        {
            NnmTimeSet set = r.Decode<NnmTimeSet>();
            DateTime t;
            if (!DateTime.TryParseExact(set.TimeString, NnmTimeSet.TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ERROR_PARSING_MESSAGE);
                return;
            }
            ClockOffset = t - DateTime.Now;
            s.Ack(r);
        }

        [Handles(NnmNetworkReq.OP_CODE)]
        void NetworkReq(Session s, Request r)
        {
            NnmNetworkResp resp = new NnmNetworkResp();
            resp.HostIp = HostIp;
            resp.NetMask = NetMask;
            resp.Gateway = Gateway;
            resp.NameServer1 = NameServer1;
            resp.NameServer2 = NameServer2;
            s.Reply(r, resp);
        }

        /// <summary>
        /// The address and mask must be dotted addresses; the gateway and name servers may be empty.
        /// </summary>
        [Handles(NnmSaveNetwork.OP_CODE)]
        void SaveNetwork(Session s, Request r)
        {
            NnmSaveNetwork save = r.Decode<NnmSaveNetwork>();
            string[] values = { save.HostIp, save.NetMask, save.Gateway, save.NameServer1, save.NameServer2 };
            for (int i = 0; i < values.Length; i++)
            {
                if ((i < 2 || values[i].Length > 0) && !IsDottedAddress(values[i]))
                {
                    s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ERROR_PARSING_MESSAGE);
                    return;
                }
            }
            HostIp = save.HostIp;
            NetMask = save.NetMask;
            Gateway = save.Gateway;
            NameServer1 = save.NameServer1;
            NameServer2 = save.NameServer2;
            s.Ack(r);
        }

        private static bool IsDottedAddress(string text)
        {
            string[] parts = text.Split('.');
            byte b;
            return parts.Length == 4 && Array.TrueForAll(parts, p => byte.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out b));
        }

        /// <summary>
        /// NnmSiteStatus has no Encode; its body (version 2) is written here in the layout its
        /// Decode reads: version, site, connected, unit count (no units are registered here),
        /// IP mismatch. The local site's links are up; its IP is mismatched when its record in the
        /// site list (SiteRecords) gives another address than its network settings.
        /// </summary>
        [Handles(NnmSiteStatusReq.OP_CODE)]
        void SiteStatusReq(Session s, Request r)
        {
            NnmSiteStatusReq req = r.Decode<NnmSiteStatusReq>();
            bool local = req.SiteNo == Config.LOCAL_SITE_ID;
            MelderiaSite record = SiteRecords.Find(x => x.SiteId == req.SiteNo);
            bool mismatched = local && record != null && string.Join(".", record.IP) != HostIp;
            MemoryStream body = new MemoryStream();
            body.WriteByte(2);
            body.WriteByte((byte)req.SiteNo);
            body.WriteByte((byte)(local || ConnectedSites.Contains(req.SiteNo) ? 1 : 0));
            ByteShift.PutUint32(0, body);
            body.WriteByte((byte)(mismatched ? 1 : 0));
            s.ReplyRaw(r, NnmSiteStatus.OP_CODE, body.ToArray());
        }

        /// <summary>
        /// A logged-in session can change its user's password; the next login then takes only the
        /// new one.
        /// </summary>
        [Handles(NnmChangePasswordRequest.OP_CODE)]
        void ChangePassword(Session s, Request r)
        {
            if (s.User == null)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED);
                return;
            }
            NnmChangePasswordRequest req = r.Decode<NnmChangePasswordRequest>();
            NnmChangePasswordResponse resp = new NnmChangePasswordResponse();
            if (req.LoginCredentials.Username != UserName)
            {
                resp.Response = NnmChangePasswordResponse.NnmChangePasswordResponseTypes.RESP_UNKNOWN_USERNAME;
            }
            else
            {
                Password = req.LoginCredentials.Password;
                resp.Response = NnmChangePasswordResponse.NnmChangePasswordResponseTypes.RESP_OK_SUCCESS;
            }
            s.Reply(r, resp);
        }
    }
}

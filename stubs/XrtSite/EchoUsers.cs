// Stand-in XRT site: the console (echo) users of the ADCC user list, from data/echousers.txt.
using System;
using System.Collections.Generic;
using System.IO;
using NnmMessaging;
using NnmMessaging.Adcc;

namespace XrtSite
{
    public partial class Site
    {
        public List<EchoUser> EchoUsers = new List<EchoUser>();
        public bool SiteAllCallInUse;               /**< a unit holds full site-wide all call, which NWAC defers to */

        /// <summary>
        /// Lines: SITE_ALL_CALL=0|1, or id|name|password|max talk paths|billing|nwac|data path reg|group ids|private ids.
        /// </summary>
        [OnLoad]
        void LoadEchoUsers(string dataDir)
        {
            foreach (string line in DataLines(Path.Combine(dataDir, "echousers.txt")))
            {
                if (line.StartsWith("SITE_ALL_CALL="))
                {
                    SiteAllCallInUse = line.EndsWith("1");
                    continue;
                }
                string[] f = line.Split('|');
                EchoUser u = new EchoUser();
                u.VersionNum = Config.Version;
                u.Id = int.Parse(f[0]);
                u.Username = f[1];
                u.UserPassword = f[2];
                u.MaxTalkpaths = int.Parse(f[3]);
                u.BillingEnabled = f[4] == "1";
                u.AllCallEnable = f[5] == "1";
                u.IsDataPathRegAuth = f[6] == "1";
                u.SetGroupTalkpaths(f[7]);
                u.SetPrivateTalkpaths(f[8]);
                EchoUsers.Add(u);
            }
        }

        [Handles(EnmUserListReq.OP_CODE)]
        void EchoUserList(Session s, Request r)
        {
            MemoryStream ms = new MemoryStream();
            foreach (EchoUser u in EchoUsers)
            {
                u.VersionNum = Config.Version;
                u.Encode(ms);
            }
            EnmUserListResponse resp = new EnmUserListResponse();
            resp.userIds = ms.ToArray();
            s.Reply(r, resp);
        }

        /// <summary>
        /// The saved list replaces the site's list whole.
        /// </summary>
        [Handles(EchoUserListSave.OP_CODE)]
        void SaveEchoUserList(Session s, Request r)
        {
            MemoryStream ms = new MemoryStream(r.Decode<EchoUserListSave>().userIds);
            List<EchoUser> users = new List<EchoUser>();
            while (ms.Position < ms.Length)
            {
                EchoUser u = new EchoUser();
                u.VersionNum = Config.Version;
                u.Decode(ms);
                users.Add(u);
            }
            EchoUsers = users;
            s.Ack(r);
        }

        [Handles(NnmQueryUserWithSiteAllCallEnabled.OP_CODE)]
        void QuerySiteAllCall(Session s, Request r)
        {
            if (SiteAllCallInUse)
            {
                s.Ack(r);
            }
            else
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
            }
        }
    }
}

// Stand-in XRT 9000 site controller: the site's own state (data/site.txt) and the requests of
// connecting: challenge, token, access, configuration, info, user role, alerts and alarms, pings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using NnmMessaging;
using NnmMessaging.AlertsAlarms;
using NnmMessaging.auth;
using NnmMessaging.Encryption;
using NnmMessaging.UserRole;
using Trident;

namespace XrtSite
{
    public partial class Site
    {
        public MelderiaConfig Config = new MelderiaConfig();
        public string UserName = "";
        public string Password = "";
        public UserRolesEnum Role = UserRolesEnum.ADMIN;
        public List<string> Tokens = new List<string>();       /**< tokens it accepts: the one of site.txt and those it issued */
        public string SiteKey = "";
        public ulong Version;           /**< the site version, as NnmMelderiaInfoResp reads it */
        public ulong XrtVersion;        /**< the same, as NnmXrtInfoResp reads it */
        public int VersionType;         /**< 0..4 = A, B, C, D, R */
        public ulong Reboots;
        public int AdccTalkpaths;
        public MelderiaAlarmsAlertsContainer ControllerFaults = new MelderiaAlarmsAlertsContainer();
        public List<MelderiaRepeaterAlarm> RepeaterAlarms = new List<MelderiaRepeaterAlarm>();

        private RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>
        /// site.txt: KEY=value lines; a key that names a MelderiaConfig field sets it (numbers may be 0x hex).
        /// </summary>
        private void LoadSite(string dataDir)
        {
            foreach (string line in DataLines(Path.Combine(dataDir, "site.txt")))
            {
                KeyValue(line, out string key, out string v);
                switch (key)
                {
                    case "USER": UserName = v; break;
                    case "PASSWORD": Password = v; break;
                    case "ROLE": Role = (UserRolesEnum)Enum.Parse(typeof(UserRolesEnum), v); break;
                    case "TOKEN": Tokens.Add(v); break;
                    case "SITE_KEY": SiteKey = v; break;
                    case "VERSION": Version = Number(v); break;
                    case "XRT_VERSION": XrtVersion = Number(v); break;
                    case "VERSION_TYPE": VersionType = (int)Number(v); break;
                    case "REBOOTS": Reboots = Number(v); break;
                    case "ADCC_TALKPATHS": AdccTalkpaths = (int)Number(v); break;
                    default:
                        FieldInfo f = typeof(MelderiaConfig).GetField(key);
                        if (f == null)
                        {
                            throw new Exception("site.txt: unknown key " + key);
                        }
                        object val = v;
                        if (f.FieldType == typeof(bool))
                            val = bool.Parse(v);
                        else if (f.FieldType == typeof(double))
                            val = double.Parse(v, CultureInfo.InvariantCulture);
                        else if (f.FieldType != typeof(string))
                            val = Convert.ChangeType(Number(v), f.FieldType);
                        f.SetValue(Config, val);
                        break;
                }
            }
            // Encode writes EncodeVersion: the blob then says the version the data file gives
            Config.EncodeVersion = Config.Version;
        }

        private static ulong Number(string v)
        {
            return v.StartsWith("0x") ? Convert.ToUInt64(v.Substring(2), 16) : ulong.Parse(v);
        }

        [Handles(NnmChallengeConnect.OP_CODE)]
        [Handles(NnmXrtChallengeConnect.OP_CODE)]
        void ChallengeConnect(Session s, Request r)
        {
            s.Xrt = r.OpCode == NnmXrtChallengeConnect.OP_CODE;
            NnmChallengeRequest req = new NnmChallengeRequest();
            random.GetBytes(req.ChallengeCode);
            s.Challenge = req.ChallengeCode;
            s.Challenged = false;
            s.Reply(r, req);
        }

        [Handles(NnmChallengeAnswer.OP_CODE)]
        void ChallengeAnswer(Session s, Request r)
        {
            NnmChallengeResponse resp = new NnmChallengeResponse();
            resp.ChallengeAccepted = s.Challenge != null && r.Body.SequenceEqual(new Tea().Encrypt(s.Challenge));
            s.Challenged = resp.ChallengeAccepted;
            s.Reply(r, resp);
        }

        [Handles(NnmTokenRequest.OP_CODE)]
        void TokenRequest(Session s, Request r)
        {
            NnmTokenRequest req = r.Decode<NnmTokenRequest>();
            NnmTokenResponse resp = new NnmTokenResponse();
            resp.TokenIssued = s.Challenged && req.Username == UserName && req.Password == Password;
            if (resp.TokenIssued)
            {
                resp.Token = Guid.NewGuid().ToString("N");
                Tokens.Add(resp.Token);
                s.User = UserName;
            }
            s.Reply(r, resp);
        }

        [Handles(NnmAccessRequest.OP_CODE)]
        void AccessRequest(Session s, Request r)
        {
            NnmAccessResponse resp = new NnmAccessResponse();
            resp.AuthorizedConnection = s.Challenged && Tokens.Contains(r.Decode<NnmAccessRequest>().Token);
            if (resp.AuthorizedConnection)
            {
                s.User = UserName;
            }
            s.Reply(r, resp);
        }

        [Handles(NnmGetConfig.OP_CODE)]
        void GetConfig(Session s, Request r)
        {
            MemoryStream blob = new MemoryStream();
            Config.Encode(blob);
            NnmConfigReturn resp = new NnmConfigReturn();
            resp.config = blob.ToArray();
            s.Reply(r, resp);
        }

        /// <summary>
        /// NnmMelderiaInfoReq and NnmXrtInfoReq share op 66; the reply takes the layout of the
        /// client's factory (NnmXrtInfoResp for the program, NnmMelderiaInfoResp for the library).
        /// </summary>
        [Handles(NnmMelderiaInfoReq.OP_CODE)]
        void InfoRequest(Session s, Request r)
        {
            MemoryStream body = new MemoryStream();
            ByteShift.PutUint64(s.Xrt ? XrtVersion : Version, body);
            StringByteShift.PutString(SiteKey, body);
            ByteShift.PutUint64(Reboots, body);
            if (s.Xrt)
            {
                ByteShift.PutUint16(AdccTalkpaths, body);
                body.WriteByte((byte)VersionType);
            }
            else
            {
                body.WriteByte((byte)VersionType);
                body.WriteByte(0);      // FailoverRole.STAND_ALONE
                body.WriteByte(0);      // FailoverState.Active
            }
            s.ReplyRaw(r, NnmMelderiaInfoResp.OP_CODE, body.ToArray());
        }

        [Handles(NnmSignedUserRoleReq.OP_CODE)]
        void SignedUserRole(Session s, Request r)
        {
            if (StringByteShift.GetString(new MemoryStream(r.Body)) != UserName)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
                return;
            }
            // the versioned layout: magic 255, version 1, the role
            s.ReplyRaw(r, NnmSignedUserRoleResp.OP_CODE, new byte[] { 255, 1, (byte)Role });
        }

        [Handles(NnmAlertsAlarmsRequest.OP_CODE)]
        void AlertsAlarms(Session s, Request r)
        {
            MemoryStream body = new MemoryStream();
            ByteShift.PutUint64(ControllerFaults.Flags, body);
            body.WriteByte((byte)RepeaterAlarms.Count);
            foreach (MelderiaRepeaterAlarm a in RepeaterAlarms)
            {
                ByteShift.PutUint32(a.RepeaterId, body);
                ByteShift.PutUint64(a.RepeaterAlarms.Flags, body);
            }
            s.ReplyRaw(r, NnmAlertsAlarmsResponse.OP_CODE, body.ToArray());
        }

        [Handles(NnmPong.OP_CODE)]
        void Pong(Session s, Request r)
        {
            s.LastPong = r.Decode<NnmPong>();
        }

        /// <summary>
        /// Answers from the client are taken without a reply.
        /// </summary>
        [Handles(NnmAck.OP_CODE)]
        [Handles(NnmNak.OP_CODE)]
        void Answer(Session s, Request r)
        {
        }
    }
}

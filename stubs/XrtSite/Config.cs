// Stand-in XRT 9000 site controller: the configuration window's requests. The ADCC configuration,
// the site list, the SNMP trap targets and the airtime records, loaded from data/config.txt, and
// the saving of the configuration itself (the Config of Connect.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NnmMessaging;
using NnmMessaging.Adcc;
using Trident;

namespace XrtSite
{
    public partial class Site
    {
        public AdccConfiguration Adcc = new AdccConfiguration();
        public List<MelderiaSite> SiteRecords = new List<MelderiaSite>();    /**< the site list: this site and its multisite peers */
        public List<string> SnmpTrapLines = new List<string>();             /**< the trap lines of the SNMP configuration */
        public int AirtimeRecords;                                          /**< airtime records collected on the network */

        /// <summary>
        /// config.txt: SITE=alias|network id|site id|ip|tcp port, TRAP=trap line, AIRTIME=count.
        /// </summary>
        [OnLoad]
        void LoadConfigArea(string dataDir)
        {
            foreach (string line in DataLines(Path.Combine(dataDir, "config.txt")))
            {
                KeyValue(line, out string key, out string v);
                switch (key)
                {
                    case "SITE":
                        string[] f = v.Split('|');
                        MelderiaSite site = new MelderiaSite();
                        site.Alias = f[0];
                        site.NetworkId = int.Parse(f[1]);
                        site.SiteId = int.Parse(f[2]);
                        site.IP = System.Net.IPAddress.Parse(f[3]).GetAddressBytes();
                        site.IPPort = int.Parse(f[4]);
                        site.SiteKey = MelderiaSite.MakeKey(site.NetworkId, site.SiteId);
                        SiteRecords.Add(site);
                        break;
                    case "TRAP": SnmpTrapLines.Add(v); break;
                    case "AIRTIME": AirtimeRecords = int.Parse(v); break;
                    default: throw new Exception("config.txt: unknown key " + key);
                }
            }
        }

        [Handles(AnmAdccConfigurationReq.OP_CODE)]
        void AdccConfigurationReq(Session s, Request r)
        {
            MemoryStream ms = new MemoryStream();
            Adcc.Encode(ms);
            AnmAdccConfigurationReturn resp = new AnmAdccConfigurationReturn();
            resp.config = ms.ToArray();
            s.Reply(r, resp);
        }

        [Handles(AnmAdccConfigurationSave.OP_CODE)]
        void AdccConfigurationSave(Session s, Request r)
        {
            AdccConfiguration a = new AdccConfiguration();
            a.Decode(new MemoryStream(r.Body));
            Adcc = a;
            s.Ack(r);
        }

        /// <summary>
        /// The body: a 16-bit length, then the configuration as MelderiaConfig.Encode writes it.
        /// </summary>
        [Handles(NnmSaveConfig.OP_CODE)]
        void SaveConfig(Session s, Request r)
        {
            byte[] b = r.Body;
            Config.Decode(new MemoryStream(b, 2, ByteShift.GetUShortFromBuff(b, 0, ProcType.BigEndian)));
            Config.EncodeVersion = Config.Version;
            s.Ack(r);
        }

        [Handles(AnmAirtimeClearNetwork.OP_CODE)]
        void AirtimeClearNetwork(Session s, Request r)
        {
            AirtimeRecords = 0;
            s.Ack(r);
        }

        /// <summary>
        /// A site list: the list header, then each record as MelderiaSite.Encode writes it less
        /// its own list header, the layout MelderiaSite.ParseRecords reads.
        /// </summary>
        public static byte[] EncodeSiteList(IEnumerable<MelderiaSite> sites)
        {
            MemoryStream recs = new MemoryStream();
            foreach (MelderiaSite site in sites)
            {
                MemoryStream one = new MemoryStream();
                site.Encode(one);
                recs.Write(one.GetBuffer(), 4, (int)one.Length - 4);
            }
            MemoryStream list = new MemoryStream();
            ByteShift.PutUint16(MelderiaSite.MELDERIA_SITE_LIST_REC_TYPE, list);
            ByteShift.PutUint16((int)recs.Length, list);
            recs.WriteTo(list);
            return list.ToArray();
        }

        /// <summary>
        /// The record of NnmNewSite and NnmSaveSite: a 16-bit length, then one site as
        /// MelderiaSite.Encode writes it, which reads as a list of one.
        /// </summary>
        private static MelderiaSite DecodeSiteRecord(byte[] body)
        {
            return MelderiaSite.ParseRecords(new MemoryStream(body, 2, ByteShift.GetUShortFromBuff(body, 0, ProcType.BigEndian)))[0];
        }

        private MelderiaSite FindSite(Tuuid uid)
        {
            return SiteRecords.Find(x => x.UID.Equals(uid));
        }

        private static Tuuid ReadUid(Request r)
        {
            Tuuid uid = new Tuuid();
            uid.Decode(new MemoryStream(r.Body));
            return uid;
        }

        /// <summary>
        /// NnmGetSite.ALL_SITES asks for the whole list, any other UID for that one site.
        /// </summary>
        [Handles(NnmGetSite.OP_CODE)]
        void GetSite(Session s, Request r)
        {
            Tuuid uid = ReadUid(r);
            List<MelderiaSite> sites = SiteRecords;
            if (!uid.val.SequenceEqual(NnmGetSite.ALL_SITES))
            {
                sites = SiteRecords.FindAll(x => x.UID.Equals(uid));
                if (sites.Count == 0)
                {
                    s.Nak(r, (int)NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND);
                    return;
                }
            }
            s.Reply(r, new NnmSiteReturn(EncodeSiteList(sites)));
        }

        [Handles(NnmNewSite.OP_CODE)]
        void NewSite(Session s, Request r)
        {
            MelderiaSite site = DecodeSiteRecord(r.Body);
            if (FindSite(site.UID) != null)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_SITE_EXISTS);
                return;
            }
            SiteRecords.Add(site);
            s.Ack(r);
        }

        [Handles(NnmSaveSite.OP_CODE)]
        void SaveSite(Session s, Request r)
        {
            MelderiaSite site = DecodeSiteRecord(r.Body);
            int i = SiteRecords.IndexOf(FindSite(site.UID));
            if (i < 0)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND);
                return;
            }
            SiteRecords[i] = site;
            s.Ack(r);
        }

        [Handles(NnmDeleteSite.OP_CODE)]
        void DeleteSite(Session s, Request r)
        {
            if (!SiteRecords.Remove(FindSite(ReadUid(r))))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND);
                return;
            }
            s.Ack(r);
        }

        /// <summary>
        /// The trap lines joined by CRLF, as a string with a one-byte length; no lines, no package.
        /// </summary>
        [Handles(NnmSnmpReq.OP_CODE)]
        void SnmpReq(Session s, Request r)
        {
            MemoryStream ms = new MemoryStream();
            if (SnmpTrapLines.Count > 0)
            {
                StringByteShift.PutString(String.Join("\r\n", SnmpTrapLines.ToArray()), ms);
            }
            NnmSnmpResp resp = new NnmSnmpResp();
            resp.filePackage = ms.ToArray();
            s.Reply(r, resp);
        }

        /// <summary>
        /// The package saved: one trap line per LF-ended line; it replaces the trap lines. A restore
        /// sends back the package of NnmSnmpResp, a string led by its one-byte length.
        /// </summary>
        [Handles(NnmSnmpSave.OP_CODE)]
        void SnmpSave(Session s, Request r)
        {
            byte[] p = r.Decode<NnmSnmpSave>().filePackage ?? new byte[0];
            string text = p.Length > 0 && p[0] == p.Length - 1 ? StringByteShift.GetString(new MemoryStream(p)) : Encoding.ASCII.GetString(p);
            SnmpTrapLines = new List<string>(text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            s.Ack(r);
        }
    }
}

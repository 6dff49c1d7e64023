// Stand-in XRT 9000 site controller: the unit registry (users, groups and multigroups) that the
// user registration window reads and edits. It starts from data/users.txt and answers from the
// records it holds: the whole registry as the users file (file transfer), NnmGetUser, and the
// new, save, delete and status messages, each applied to the records and answered with NnmAck,
// or with NnmNak and the reason the client checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NnmMessaging;
using NnmMessaging.FileXfer;
using Trident;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// The unit records by key: SU_id for users, GROUP_id for groups and multigroups, which
        /// share their ids.
        /// </summary>
        public Dictionary<string, MelderiaUnitRecord> Units = new Dictionary<string, MelderiaUnitRecord>();

        /// <summary>
        /// The record version the site keeps; the site turns every record it stores into this one.
        /// </summary>
        public const int UNIT_RECORD_VERSION = 5;

        private ulong lastUnitStamp = 0;

        /// <summary>
        /// Serves the users file, and reads users.txt: one record a line, kind|id|alias|priority|disabled|notes, and for a
        /// user also |serial number|multigroup id|emergency revert group id.
        /// </summary>
        [OnLoad]
        private void LoadUnits(string dataDir)
        {
            FileSources[(int)NetFileType.Users] = UsersFile;
            string path = Path.Combine(dataDir, "users.txt");
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in DataLines(path))
            {
                string[] f = line.Split('|');
                MelderiaUnitRecord rec;
                switch (f[0])
                {
                    case "user":
                        MelderiaSu su = new MelderiaSu();
                        su.SerialNo = f[6];
                        su.MultiGroupId = int.Parse(f[7]);
                        su.EmergencyRevertGroupId = int.Parse(f[8]);
                        rec = su;
                        break;
                    case "group":
                        rec = new MelderiaGroup();
                        break;
                    case "multigroup":
                        rec = new MelderiaPrimaryGroup();
                        break;
                    default:
                        throw new InvalidDataException(path + ": unknown record kind " + f[0]);
                }
                rec.Id = int.Parse(f[1]);
                rec.Alias = f[2];
                rec.Priority = int.Parse(f[3]);
                rec.SetDisabled(f[4] == "1");
                rec.Notes = f[5];
                StoreUnit(rec);
            }
        }

        /// <summary>
        /// The users file: every record, encoded one after the other as NnmUserReturn carries them.
        /// </summary>
        private byte[] UsersFile()
        {
            return EncodeUnits(Units.Values);
        }

        /// <summary>
        /// Record type 1 asks for users, 2 for the groups together with the multigroups; Id
        /// 0xFFFFFF asks for all of them.
        /// </summary>
        [Handles(NnmGetUser.OP_CODE)]
        private void GetUser(Session s, Request r)
        {
            if (!UnitAccess(s, r))
            {
                return;
            }
            NnmGetUser req = r.Decode<NnmGetUser>();
            List<MelderiaUnitRecord> found = Units.Values.Where(u =>
                (req.RecordType == MelderiaSu.RECORD_TYPE) == (u is MelderiaSu)
                && (req.Id == NnmGetUser.ALL_USERS || u.Id == req.Id)).ToList();
            if (found.Count == 0)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
                return;
            }
            NnmUserReturn ret = new NnmUserReturn();
            ret.recs = EncodeUnits(found);
            s.Reply(r, ret);
        }

        [Handles(NnmNewUser.OP_CODE)]
        [Handles(NnmNewGroup.OP_CODE)]
        private void NewUnit(Session s, Request r)
        {
            MelderiaUnitRecord rec = BodyUnit(s, r);
            if (rec == null)
            {
                return;
            }
            if (Units.ContainsKey(rec.GetKey()))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_EXISTS);
                return;
            }
            StoreUnit(rec);
            s.Ack(r);
        }

        [Handles(NnmSaveUser.OP_CODE)]
        [Handles(NnmSaveGroup.OP_CODE)]
        private void SaveUnit(Session s, Request r)
        {
            MelderiaUnitRecord rec = BodyUnit(s, r);
            if (rec == null)
            {
                return;
            }
            if (!Units.ContainsKey(rec.GetKey()))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
                return;
            }
            StoreUnit(rec);
            s.Ack(r);
        }

        /// <summary>
        /// Both bodies are the 24-bit id of the record.
        /// </summary>
        [Handles(NnmDeleteUser.OP_CODE)]
        [Handles(NnmDeleteGroup.OP_CODE)]
        private void DeleteUnit(Session s, Request r)
        {
            if (!UnitAccess(s, r))
            {
                return;
            }
            int id = ByteShift.GetUint24FromBuf(new MemoryStream(r.Body));
            string key = r.OpCode == NnmDeleteUser.OP_CODE ? MelderiaSu.MakeKey(id) : MelderiaGroup.MakeKey(id);
            if (!Units.Remove(key))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
                return;
            }
            s.Ack(r);
        }

        [Handles(NnmUserStatus.OP_CODE)]
        private void UserStatus(Session s, Request r)
        {
            if (!UnitAccess(s, r))
            {
                return;
            }
            NnmUserStatus req = r.Decode<NnmUserStatus>();
            MelderiaUnitRecord rec;
            if (!Units.TryGetValue(MelderiaSu.MakeKey(req.UserID), out rec))
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_USER_NOT_FOUND);
                return;
            }
            rec.SetDisabled(req.RecordDisabled);
            StoreUnit(rec);
            s.Ack(r);
        }

        /// <summary>
        /// The registry is for a logged-in client only.
        /// </summary>
        private bool UnitAccess(Session s, Request r)
        {
            if (s.User == null)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The record of a new or save message: a 24-bit id, a 16-bit length, then the record.
        /// </summary>
        private MelderiaUnitRecord BodyUnit(Session s, Request r)
        {
            if (!UnitAccess(s, r))
            {
                return null;
            }
            byte[] body = r.Body;
            List<MelderiaUnitRecord> recs = MelderiaUnitRecord.ParseRecords(new MemoryStream(body, 5, body.Length - 5));
            if (recs.Count == 0)
            {
                s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ERROR_PARSING_MESSAGE);
                return null;
            }
            return recs[0];
        }

        /// <summary>
        /// Stores the record in the site's record version, stamped with the time of the change
        /// (milliseconds since 1970, as the client stamps a new record); the client compares
        /// these stamps to find a record that another client changed.
        /// </summary>
        private void StoreUnit(MelderiaUnitRecord rec)
        {
            ulong stamp = Math.Max((ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, lastUnitStamp + 1);
            lastUnitStamp = stamp;
            rec.recVersion = UNIT_RECORD_VERSION;
            if (rec is MelderiaSu)
            {
                ((MelderiaSu)rec).TimeStamp = stamp;
            }
            else
            {
                ((MelderiaGroup)rec).TimeStamp = stamp;
            }
            Units[rec.GetKey()] = rec;
        }

        private static byte[] EncodeUnits(IEnumerable<MelderiaUnitRecord> units)
        {
            MemoryStream ms = new MemoryStream();
            foreach (MelderiaUnitRecord u in units.OrderBy(u => u.GetRecordType()).ThenBy(u => u.Id))
            {
                u.Encode(ms);
            }
            return ms.ToArray();
        }
    }
}

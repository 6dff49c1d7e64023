// Stand-in XRT 9000 site controller: what the backup and restore window sends that no other window
// does. A restore sends every unit record of the backup back with NnmRestoreUser or NnmRestoreGroup;
// the site stores each one, new or not, in the registry of Users.cs. The rest of a backup and a
// restore (config, sites, SNMP, the users file, ADCC config, echo users) are the other areas'
// messages.
using NnmMessaging;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// Both bodies are a 24-bit id, a 16-bit length, then the record, as for a new or saved
        /// record.
        /// </summary>
        [Handles(NnmRestoreUser.OP_CODE)]
        [Handles(NnmRestoreGroup.OP_CODE)]
        private void RestoreUnit(Session s, Request r)
        {
            MelderiaUnitRecord rec = BodyUnit(s, r);
            if (rec == null)
            {
                return;
            }
            StoreUnit(rec);
            s.Ack(r);
        }
    }
}

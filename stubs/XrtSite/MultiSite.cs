// Stand-in XRT 9000 site controller: the multisite window's request beside the site list's own
// (Config.cs): removing several sites in one message.
using NnmMessaging;
using Trident;

namespace XrtSite
{
    public partial class Site
    {
        /// <summary>
        /// Removes every listed site, or none when one of them is not held.
        /// </summary>
        [Handles(NnmRemoveMultiSites.OP_CODE)]
        void RemoveMultiSites(Session s, Request r)
        {
            NnmRemoveMultiSites remove = r.Decode<NnmRemoveMultiSites>();
            foreach (Tuuid uid in remove.removeSites)
            {
                if (FindSite(uid) == null)
                {
                    s.Nak(r, (int)NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND);
                    return;
                }
            }
            foreach (Tuuid uid in remove.removeSites)
            {
                SiteRecords.Remove(FindSite(uid));
            }
            s.Ack(r);
        }
    }
}

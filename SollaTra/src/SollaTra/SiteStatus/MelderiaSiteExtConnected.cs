/*
 * Wraps a MelderiaSite, copying its fields into a new object and adding connection flags to it.
 */
using NnmMessaging;

namespace SollaTra.SiteStatus
{
    public class MelderiaSiteExtConnected : MelderiaSite
    {
        public bool IsConnected;
        public bool IpMismatched;
        /// <summary>
        /// IsConnected starts as false, and IpMismatched keeps its default of false until the
        /// caller sets it.
        /// </summary>
        public MelderiaSiteExtConnected(MelderiaSite s)
        {
            Alias = s.Alias;
            IP = s.IP;
            IPPort = s.IPPort;
            IsConnected = false;
            isMasterTimeServer = s.isMasterTimeServer;
            Latitude = s.Latitude;
            Longitude = s.Longitude;
            NEIGHBOR_SITES = s.NEIGHBOR_SITES;
            NetworkId = s.NetworkId;
            Note = s.Note;
            SiteId = s.SiteId;
            SiteKey = s.SiteKey;
            timestamp = s.timestamp;
            UID = s.UID;
        }
    }
}

using System.Collections.Generic;
using System.IO;
using Trident;
using System;

namespace NnmMessaging
{
    public class MelderiaSite:IComparer<MelderiaSite>
    {
        public string Alias = "";
        public int NetworkId;
        public int SiteId;
        public string Note = "";
        public byte[] IP = new[] { (byte)127, (byte)0, (byte)0, (byte)1 };
        public int IPPort = 45000;
        public string SiteKey = "0";
        public double Latitude;
        public double Longitude;
        public ulong timestamp;
        public Tuuid UID = new Tuuid();
        public int [] NEIGHBOR_SITES = new int[MAX_NEIGHBOR_SITES];
        public static int MAX_NEIGHBOR_SITES = 8; 
        public const int RECORD_TYPE = 32;
        public const int RECORD_VERSION = 4;
        public const int MELDERIA_SITE_LIST_REC_TYPE = 9;

        public bool isMasterTimeServer = false;

        /// <summary>
        /// The key a site record takes from its IDs: network 10 and site 252 give "SITE:10:252".
        /// </summary>
        public static string MakeKey(int networkId, int siteId)
        {
            return "SITE:" + networkId + ":" + siteId;
        }

        public MelderiaSite()
        {
            GenTimestamp();
            GenUID();
        }

        /// <summary>
        /// calls encdoe for Site Definition 
        /// puts MELDERIA_SITE_LIST_REC_TYPE in header then information for Site Defiinition 
        /// </summary>
        /// <param name="st"></param>
        public void Encode(Stream st)
        {
            var hdrStream = new MemoryStream();
            var bodyStream = new MemoryStream();
            StringByteShift.PutString(Alias,bodyStream);
            ByteShift.PutUint16(NetworkId, bodyStream);
            ByteShift.PutUint16(SiteId, bodyStream);
            StringByteShift.PutBigStringInBuf(Note,bodyStream);
            bodyStream.Write(IP, 0, 4);
            StringByteShift.PutString(SiteKey, bodyStream);
            ByteShift.PutUint64(timestamp, bodyStream);
            UID.Encode(bodyStream);
            for (int index = 0; index < MAX_NEIGHBOR_SITES; index++)
            {
            	ByteShift.PutUint16(NEIGHBOR_SITES[index], bodyStream);
            }
            ByteShift.PutUint16(IPPort, bodyStream);
            bodyStream.WriteByte(isMasterTimeServer?(byte)1:(byte)0);
		    	
            ByteShift.PutUint16(RECORD_TYPE, hdrStream);
            ByteShift.PutUint16((int)bodyStream.Length,hdrStream);
            ByteShift.PutUint16(RECORD_VERSION,hdrStream);
            hdrStream.Write(bodyStream.ToArray(),0,bodyStream.ToArray().Length);
            ByteShift.PutUint16(MELDERIA_SITE_LIST_REC_TYPE,st);
            ByteShift.PutUint16((int)hdrStream.Length, st);
            st.Write(hdrStream.ToArray(), 0, (int)hdrStream.Length);
        }

        /// <summary>
        /// decodes Site Definition and populates appropriate variables with information
        /// </summary>
        /// <param name="s">stream containing site definition information</param>
        public virtual void Decode(Stream s)
        {
            int len = ByteShift.GetUint16(s);
            int version = ByteShift.GetUint16(s);
            var buf = new byte[len];
            int i;
            for (i = 0; i < len; i++)
                buf[i] = (byte)s.ReadByte();
            var ms = new MemoryStream(buf);
            Alias = StringByteShift.GetString(ms);
            NetworkId = ByteShift.GetUint16(ms);
            SiteId = ByteShift.GetUint16(ms);
            Note = StringByteShift.GetBigStringFromBuf(ms);
            StringByteShift.ReadInput(ms, IP, 0, 4);
            SiteKey = StringByteShift.GetString(ms);
            timestamp =  ByteShift.GetUint64(ms);
            UID.Decode(ms);
			if (version >= 2)
				for (int index = 0; index < MAX_NEIGHBOR_SITES; ++index)
					NEIGHBOR_SITES[index] = ByteShift.GetUint16(ms);
			if (version >= 3)
				IPPort = ByteShift.GetUint16(ms); 
			if (version >= 4)
				isMasterTimeServer = ((ms.ReadByte() == 1) ? true : false);
		}

        /// <summary>
        /// Creates a new Globally unique ID, allows us to tell whether two 
        /// net definitions match
        /// </summary>
        private void GenUID()
        {
            UID = new Tuuid();
        }

        /// <summary>
        /// updates timestamp with time of definition creation, 
        /// allows us to tell which definitions are newer 
        /// </summary>
        private void GenTimestamp()
        {
            timestamp = (ulong)DotNetTicksToJavaTime(DateTime.UtcNow.Ticks);
        }

        /// <summary>
        /// converts .NET ticks to java time so that the timestamps are
        /// interpreted correctly by the server
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        private long DotNetTicksToJavaTime(long ticks)
        {
            var utc1970 = new DateTime(1970, 1, 1, 0, 0, 0).Ticks;
            return (ticks - utc1970) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// decodes a NnmSiteList to find site definitions
        /// </summary>
        /// <param name="recs">array of bytes containing NnmSiteList</param>
        /// <returns></returns>
        public static List<MelderiaSite> ParseRecords(byte[] recs)
        {
            var ms = new MemoryStream(recs);
            return ParseRecords(ms);           
        }

        /// <summary>
        /// decodes a NnmSiteList, sorts based on SiteName
        /// </summary>
        /// <param name="s">stream containing a nnmSiteList</param>
        /// <returns></returns>
        public static List<MelderiaSite> ParseRecords(Stream s)
        {
            var l = new List<MelderiaSite>();
            ByteShift.GetUint16(s);
            ByteShift.GetUint16(s);
            while (s.Position != s.Length)
            {
                ByteShift.GetUint16(s);
                var u = new MelderiaSite();

                u.Decode(s);

                l.Add(u);
            }
            l.Sort(new MelderiaSite() );
            return l;
        }

        public int Compare(MelderiaSite x, MelderiaSite y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
                else
                {
             		int retval = 0;
             		int xInt =  x.SiteId;
             		int yInt =  y.SiteId;
             		retval = xInt.CompareTo(yInt);
            		return retval;
                }
            }
        }
    }
}

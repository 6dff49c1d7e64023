using System;
using System.Collections.Generic;
using System.IO;
using Trident;

namespace NnmMessaging.Adcc
{
    /// <summary>
    /// One console (echo) user of the ADCC user list. EnmUserListResponse and EchoUserListSave carry
    /// these records back to back. Fields that a site version does not know are left out of the
    /// record, so VersionNum must be the site's version for both Encode and Decode.
    /// </summary>
    public class EchoUser
    {
        public const ulong XRT_VERSION_9000_R01_05_00 = 1108101562368UL;   // network wide all call
        public const ulong XRT_VERSION_9000_R02_01_00 = 1112396529664UL;   // data path registration

        /// <summary>
        /// A new user is written in the newest layout until a site version is given.
        /// </summary>
        public ulong VersionNum = XRT_VERSION_9000_R02_01_00;

        public int Id;
        public string Username = "";
        public string UserPassword = "";
        public int MaxTalkpaths;
        public bool BillingEnabled;
        public bool AllCallEnable;
        public bool IsDataPathRegAuth;

        private List<int> groupTalkpaths = new List<int>();
        private List<int> privateTalkpaths = new List<int>();

        /// <summary>
        /// Record layout: u24 id, username, password, u16 max talk paths, billing byte, [all call
        /// byte], [data path registration byte], then the group and the private talk path ids,
        /// each a u16 count of u24 ids.
        /// </summary>
        public void Encode(Stream os)
        {
            ByteShift.PutUint24InBuf(Id, os);
            StringByteShift.PutString(Username, os);
            StringByteShift.PutString(UserPassword, os);
            ByteShift.PutUint16(MaxTalkpaths, os);
            os.WriteByte((byte)(BillingEnabled ? 1 : 0));
            if (VersionNum >= XRT_VERSION_9000_R01_05_00)
            {
                os.WriteByte((byte)(AllCallEnable ? 1 : 0));
            }
            if (VersionNum >= XRT_VERSION_9000_R02_01_00)
            {
                os.WriteByte((byte)(IsDataPathRegAuth ? 1 : 0));
            }
            EncodeIds(groupTalkpaths, os);
            EncodeIds(privateTalkpaths, os);
        }

        public void Decode(Stream ios)
        {
            Id = ByteShift.GetUint24FromBuf(ios);
            Username = StringByteShift.GetString(ios);
            UserPassword = StringByteShift.GetString(ios);
            MaxTalkpaths = ByteShift.GetUint16(ios);
            BillingEnabled = (ios.ReadByte() == 1);
            if (VersionNum >= XRT_VERSION_9000_R01_05_00)
            {
                AllCallEnable = (ios.ReadByte() == 1);
            }
            if (VersionNum >= XRT_VERSION_9000_R02_01_00)
            {
                IsDataPathRegAuth = (ios.ReadByte() == 1);
            }
            groupTalkpaths = DecodeIds(ios);
            privateTalkpaths = DecodeIds(ios);
        }

        private static void EncodeIds(List<int> ids, Stream os)
        {
            ByteShift.PutUint16(ids.Count, os);
            foreach (int id in ids)
            {
                ByteShift.PutUint24InBuf(id, os);
            }
        }

        private static List<int> DecodeIds(Stream ios)
        {
            List<int> ids = new List<int>();
            int count = ByteShift.GetUint16(ios);
            for (int i = 0; i < count; i++)
            {
                ids.Add(ByteShift.GetUint24FromBuf(ios));
            }
            return ids;
        }

        /// <summary>
        /// Takes a range string such as "1-6,10"; an entry that is no number throws.
        /// </summary>
        public void SetGroupTalkpaths(string ranges)
        {
            groupTalkpaths = AdccConfiguration.GetIntegerRange(ranges);
        }

        public void SetPrivateTalkpaths(string ranges)
        {
            privateTalkpaths = AdccConfiguration.GetIntegerRange(ranges);
        }

        public string GetGrouptalkpaths()
        {
            return AdccConfiguration.GetRangeString(groupTalkpaths);
        }

        public string GetPrivateTalkpaths()
        {
            return AdccConfiguration.GetRangeString(privateTalkpaths);
        }

        /// <summary>
        /// The word shown in the list, looked up by the form as a generated key.
        /// </summary>
        public string GetBillingString()
        {
            return BillingEnabled ? "Enabled" : "Disabled";
        }

        public string GetNWACString()
        {
            return AllCallEnable ? "Enabled" : "Disabled";
        }
    }
}

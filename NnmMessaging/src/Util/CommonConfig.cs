/*
 * Collects protocol constants: firmware version thresholds, reset flag bits, site limits for each
 * version, timeouts and a sort type enum. GetMaxMultiSitesPerVersion turns a firmware version into
 * the maximum number of multisite entries that version supports.
 */
namespace NnmMessaging.Util
{
    public class CommonConfig
    {
        public const long MINIMUM_VERISON_SUPPORTING_11_FEATURES = 1103806595072;
        public const long MINIMUM_VERISON_SUPPORTING_12_FEATURES = 1108101562368;
        public const long MINIMUM_VERSION_SUPPORTING_13_FEATURES = 1112396529664;
        public const long MINIMUM_VERSION_SUPPORTING_14_FEATURES = 1116691496960;

        public const long MINIMUM_VERSION_SUPPORTING_FIRMWARE_UPGRADE_ACK = 1112681808071;
        public const long MINIMUM_VERSION_SUPPORTING_MULTISITE_ONE_SEND = 1112698519752;
        public const long MINIMUM_VERSION_SUPPORTING_VERSION_1_EVENT_LOGS = 1112715296969;

        /// <summary>
        /// Each value is a distinct bit, so several resets can be combined with bitwise OR.
        /// </summary>
        public const int RESET_CONFIGURATION = 1;
        public const int RESET_MULTISITE_TABLE = 2;
        public const int RESET_IP = 4;

        public const int MAX_XRC_SITES_1_0_VERSION = 6;
        public const int MAX_XRC_SITES_1_1_VERSION = 20;
        public const int MAX_XRC_SITES_1_2_VERSION = 35;
        public const int MAX_XRC_SITES_1_3_VERSION = 35;

        public const int REBOOT_TIMEOUT_MS = 5000;

        public const double MAX_URSAVE_DEBOUNCE_MS = 5000;

        public enum SORT_TYPE
        {
            SORT_ALPHANUMERIC = 0,
            SORT_NUMERIC
        }

        /// <summary>
        /// Compares the version against the thresholds in ascending order. Below
        /// MINIMUM_VERISON_SUPPORTING_11_FEATURES gives 6, and below
        /// MINIMUM_VERISON_SUPPORTING_12_FEATURES gives 20. Anything from
        /// MINIMUM_VERISON_SUPPORTING_12_FEATURES upward gives 35, since the 1_2 and 1_3 limits are
        /// equal.
        /// </summary>
        public static int GetMaxMultiSitesPerVersion(ulong version)
        {
            int maxSupported = MAX_XRC_SITES_1_0_VERSION;

            if (version < MINIMUM_VERISON_SUPPORTING_11_FEATURES)
            {
                maxSupported = MAX_XRC_SITES_1_0_VERSION;
            }
            else if (version < MINIMUM_VERISON_SUPPORTING_12_FEATURES)
            {
                maxSupported = MAX_XRC_SITES_1_1_VERSION;
            }
            else if (version < MINIMUM_VERSION_SUPPORTING_13_FEATURES)
            {
                maxSupported = MAX_XRC_SITES_1_2_VERSION;
            }
            else if (version >= MINIMUM_VERSION_SUPPORTING_13_FEATURES)
            {
                maxSupported = MAX_XRC_SITES_1_3_VERSION;
            }

            return maxSupported;
        }
    }

}

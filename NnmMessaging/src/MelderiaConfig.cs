/*
 * Holds the controller's tunable settings as public fields with defaults, and turns them into and
 * back from a versioned binary stream. Encode writes a version word and then every section in a
 * fixed order. Decode reads that version back and reads each later section only when the version
 * is at or above that section's threshold, so older streams leave newer fields at their defaults.
 * Copy and the copy constructor reuse this pair through a MemoryStream. Three message classes, two
 * of them in the nested rtd namespace, set Len before calling their base encoder and then append
 * their own payload.
 */
using System;
using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// Every setting is a public mutable field, so callers read and write them directly; only
    /// fields that Encode writes survive Copy or a save and reload.
    /// </summary>
    public class MelderiaConfig
    {
        /// <summary>
        /// A compile-time constant, so it is neither encoded nor changed by Decode or Copy.
        /// </summary>
        public const int CONTROL_PORT = 4444;
        /// <summary>
        /// Index values for the innermost FQWT dimension, whose table comment labels position 0 as
        /// weight and position 1 as rate.
        /// </summary>
        public const int FQWT_WEIGHT = 0;
        public const int FQWT_RATE = 1;

        /// <summary>
        /// Field initializers have already run when SetDefaults is called, so the object starts
        /// from the listed defaults plus any overrides SetDefaults applies.
        /// </summary>
        public MelderiaConfig()
        {
            SetDefaults();
        }

        /// <summary>
        /// Starts from defaults, then overwrites every field that Encode writes with the clone's
        /// values; fields outside the stream, such as XNL_TIMEOUT or CALL_TIMER_DEFAULT_MS, keep
        /// this object's defaults rather than the clone's.
        /// </summary>
        public MelderiaConfig(MelderiaConfig clone)
        {
            SetDefaults();
            Copy(clone);
        }

        /// <summary>
        /// Defaults come first so that any section the stream's version does not contain, or that a
        /// failed read never reaches, keeps its default value.
        /// </summary>
        public MelderiaConfig(System.IO.Stream s)
        {
            SetDefaults();

            Decode(s);
        }

        /// <summary>
        /// Copies by a round trip through the binary format: from.Encode writes into a fresh
        /// MemoryStream and this object's Decode reads it back. Afterwards Version equals
        /// from.EncodeVersion, not from.Version.
        /// </summary>
        public void Copy(MelderiaConfig from)
        {
            MemoryStream ms = new MemoryStream();           
          
            from.Encode(ms);
            // Rewinds to the start; without this, Decode would begin at the end of the written
            // data and read nothing.
            ms.Position = 0;

            Decode(ms);
        }

        /// <summary>
        /// Only adjusts the site and network ids, and only when the process identifies as an Xrt
        /// application; all other defaults come from the field initializers. A later Decode
        /// overwrites both ids with the stream's values.
        /// </summary>
        private void SetDefaults()
        {
            if (Util.XrtIdentifier.Instance.IsXrtApplication)
            {
                LOCAL_NET_ID = 1;
                LOCAL_SITE_ID = 255;
            }
        }

        /// <summary>
        /// The version word that Encode always writes first; it decides which sections a later
        /// Decode of that stream will read. Decode stores what it reads into Version, never into
        /// this field.
        /// </summary>
        public ulong EncodeVersion = 1112866291923;

        /// <summary>
        /// The version read by the last Decode, or the initial value if none ran. Both Decode's
        /// section gates and Encode's choice of CC field test this value.
        /// </summary>
        public ulong Version = 1112866291923;

        /// <summary>
        /// The accessors below slice Version into bit fields. Worked example: for Version
        /// 0x010203040005, GetVMajor gives 0x01, GetVMinor 0x02, GetExternal 0x03, GetInternal 0x04
        /// and GetVRev 0x0005.
        /// </summary>
        public int GetVMajor()
        {
            // Keeps everything from bit 40 upward with no mask, so the result is the top 24 bits
            // of the 64-bit word.
            return (int)(Version >> 40);
        }

        public int GetVMinor()
        {
            return (int)((Version >> 32) & 0xff);
        }

        public int GetExternal()
        {
            return (int)((Version >> 24) & 0xff);
        }

        public int GetInternal()
        {
            return (int)((Version >> 16) & 0xff);
        }

        public int GetVRev()
        {
            // The low 16 bits; bits 16 to 23 belong to GetInternal.
            return (int)(Version & 0xffff);
        }

        /// <summary>
        /// Carried in the stream right after CC_SLOT; it has no initializer, so it is zero until a
        /// Decode sets it.
        /// </summary>
        public int USER_RECORD_VERSION;
        public long GROUP_CALL_HANG_TIME_MS = 3000;		    /* group hang time message sh */
        public long CALL_TIMER_DEFAULT_MS = 3000;
        public long ARB_Q_TIME_MS = 180;			            /* group arbitration time, tri dma tick time */
        public int P2P_LISTEN_PORT = 51000;
        public int P2P_LISTENERS = 15;
        public int CC_ID = 1;						            /* tx rx id */
        public int CC_INDEX_ENCODE = 0xFFFF;    /* If sent in 16-bit channel field, implies uses the Database Index of the Channel instead - this is to get around the 16-bit id limitation - introduced in 10.32 */
        public int CC_SLOT = 1;						            /* tx rx id */
        public int LOCAL_SITE_ID = 1;
        public int LOCAL_NET_ID = 20;
        public int OTA_NETWORK_BYTE = 12;
        public int OTA_GROUP_NETWORK_BYTE = 0xE1;
        public long CALL_ALERT_RETRY_MS = 2100;
        public long CALL_ALERT_RETRY = 2;
        public double ATT_TH_ZERO = 1.75;					    /* call setup attention thresholds */
        public double ATT_TH_ONE = 2.0;
        public double ATT_TH_TWO = 2.25;
        public int ATT_SAMPLE_MS = 1000;				            /* no signal kill time */
        public int ATT_SAMPLES = 10;				                /* attention filter */
        public int OTA_MTU_BYTES = 547;
        public int FRAGMENT_SIZE = 547;
        
        public int CONTROLLER_DMRII_ID = 0xFFFCDA;		            /* to make packets appopriate for monitoring */
        public int DMRII_DATA_ALL_CALL_ID = 0xFFFCDF;		        /* to make packets appopriate for monitoring */
        public int DMRII_RAW_DATA_PORT = 4004;
        public int XNL_TIMEOUT = 3000;
        public int XNL_RETIRES = 3;

        /* dva stuff */
        public int CALL_END_HANG_TIME_MS = 1250;              /* out of arb queue, and cc hang time */
        public bool IS_ARBITRATING = true;

        public int DATA_SCHEDULER_INTERVAL_MS = 250;		        /* data scheduler -independent of cc tick time. */

        public int MAX_NEIGHBOR_SITES = 8;
        public int MAX_NEIGHBOR_SITES_DISPLAYED = 5;
        /// <summary>
        /// Stays null until a Decode of a new enough stream allocates it with MAX_NEIGHBOR_SITES
        /// entries; Encode handles null by writing zeros.
        /// </summary>
        public int[] RF_NEIGHBOR_SITES;
        
        public int MAX_SU_ENTRIES = 60000;					        /* size of su database */
        public int MAX_GROUP_ENTRIES = 16000;					    /* size of group database */
        public int MAX_SITES = 35;							        /* size of site database */
        public int DataScheduler_Startup_Delay = 1;					/* seconds */
        public long SITE_SOCKET_WATCHDOG_MS = 5000;					/* 5 seconds to a site socket gets flushed */

        /* multi site */
        public int MULTISITE_UDP_STARTING_PORT = 46000;
        public int MULTISITE_UDP_SOCKET_COUNT = 32;
        public int MULTISITE_PING_INTERVAL = 2500; //milli-seconds

        public int PRIVATE_CALL_TRY = 2;
        public int PRIVATE_CALL_RETRY_INTERVAL_MS = 2100;

        public long MAX_RESOURCE_AGE_SEC = 20;
        public long RESOURCE_AGE_SAMPLE_MS = 5000;
        public long SESSION_WATCHDOG_INTERVAL_MS = 3000;

        //fixed priority levels
        public enum MelderiaFq
        {
            NEW_CALL_REQ = 0,
            REP_CALL_REQ = 1,
            OLD_CALL_REQ = 2,
            BUSY_Q = 3,
            REGISTRATION = 4,
            DATA_POLL = 5,
            NEIGHBOR_INFO = 6,
            AUX = 7,
            TRANSPOND = 8,
            CC_ROLL = 9,
            IMPENDING_BSI = 10,
            NO_CC_MSG = 11
        };

        /// <summary>
        /// Ten rows of five pairs, 100 doubles in all, written in row-major order. The row count is
        /// fixed by this initializer and differs from the twelve MelderiaFq members. Decode
        /// overwrites the values in place without checking the shape.
        /// </summary>
        public double[,,] FQWT =
        {
										/* weight, rate */
			{   {0.01, 1.0}, {  2, 1}, {  1, 1}, {0.01, 1}, {0.01, 1}},/* new call request */
			{   {0.01, 1.0}, {  3, 1}, {  2, 1}, {0.01, 1}, {0.01, 1}},/* repeat call request */
			{   {0.01, 1.0}, {  1, 1}, {  2, 1}, {0.01, 1}, {0.01, 1}},/* old call request */
			{   {0.01, 1.0}, {0.01, 1}, {  5, 1}, {0.01, 1}, {0.01, 1}},/* call arb messages */
			{   {  7, 1.0}, {  1, 1}, {  2, 1}, {0.01, 1}, {0.01, 1}},/* registration */
            {    {7, 1.0}, {  1, 1}, {  1, 1}, {0.01, 1}, {0.01, 1}},	 /* data poll */
            {    {1, 0.5}, {  1, 1}, {  1, 1}, {  1, 1}, {  1, 1}},	 /* neighbor info */
			{    {1, 1.0}, {  1, 1}, {  1, 1}, {0.01, 1}, {0.01, 1}},  /* General Datapath Aux queue */
			{    {0.01, 1.0}, {0.01, 1}, {0.01, 1}, {  1, 1}, {0.01, 1}},	 /* General XNL Transponded queue */
			{    {0.01, 1.0}, {0.01, 1}, {0.01, 1}, {0.01, 1}, {  1, 1}}   /* Control channel roll queue */
		};

        /// <summary>
        /// Encode sends each of these queue settings as one byte, so only values from 0 to 255
        /// survive a round trip.
        /// </summary>
        public int MELDERIA_NEIGHBOR_SESSION_Q = 6;
        public int MELDERIA_RADIO_EN_DIS_Q = 11;
        public int MELDERIA_CALL_ALERT_Q = 7;
        public int MELDERIA_GROUP_FILE_TRANSFER_Q = 5;
        public int MELDERIA_PRIVATE_CALL_QUERY_Q = 7;
        public int MELDERIA_REG_Q = 4;
        public int MELDERIA_SU_TEXT_Q = 5;
        public int MELDERIA_LRRP_Q = 5;

        //Over the air service ports
        public int OTA_LRRP_PORT = 4063;
        public int OTA_LRRP_CSBK_TRIES = 3;
        public int OTA_TEXT_PORT = 4061;
        public int OTA_TELEMETRY_PORT = 4062;
        public int OTA_RAW_PORT = 4004;

        //Teleport service ports
        public int TP_LRRP_LISTEN_PORT = 4001;
        public int TP_PN_LISTEN_PORT = 4005;
        public int TP_TEXT_LISTEN_PORT = 4007;
        public int TP_TELEMETRY_LISTEN_PORT = 4008;
        public int TP_RAW_LISTEN_PORT = 4004;
	

        public int PN_SUBSCRIPTION_LIMIT_PER_SOCKET = 1000;
        public int PN_SOCKET_LIMIT = 10;
        public int PN_SEND_DELAY_MS = 60;
        public int TMS_MSG_LIMIT_PER_SU = 10;

        public bool TP_LRRP_ENABLE_FIXED_RESPONSE_ADDR = false;
        /// <summary>
        /// Written with StringByteShift.PutString even when it is empty, so the stream layout does
        /// not depend on whether the fixed address is enabled.
        /// </summary>
        public string TP_LRRP_FIXED_RESPONSE_ADDR = "";
        public int TP_LRRP_FIXED_RESPONSE_PORT = 0;
        public int TMS_DELAY_BEFORE_SEND_MS = 15000;
        public bool TP_TMS_ENABLE_FIXED_RESPONSE_ADDR = false;
        public string TP_TMS_FIXED_RESPONSE_ADDR = "";
        public int TP_TMS_FIXED_RESPONSE_PORT = 0;
        public int LRRP_DELAY_BEFORE_SEND_MS = 15000;

        public int MAX_BUSY_Q_SIZE = 30;
        public int REBOOT_DELAY_MS = 2500;

        public bool REPEATERS_ON = true;

        //MS net fac messages read timeout
        public long NET_FAC_READ_TIMEOUT_MS = 2000;

        //Site to netman net fac messages read timout, when we talk with OSM we want to allow
        //more time to read 
        public long NET_FAC_SITE2NM_READ_TIMEOUT_MS = 60000;

        //Ack timeout for net fac messages
        public int NET_MSG_TIMEOUT = 2500;

        //NTP Server
        public bool NTP_SERVER = true;
        public string NTP_SERVER_ADDRESS = "";
        public int NTP_CLIENT_UPDATE_INTERVAL_MS = 60000;

        //RDAC Server
        public int RDAC_LISTEN_PORT = 38000;

        public long CIRC_INTERVAL_MS = 7200000;
        /// <summary>
        /// A 32 by 2 table of minute values, zero until decoded; Encode writes all 64 entries row
        /// by row, each through PutUint16.
        /// </summary>
        public int[,] BSI_SCHEDULE_MINUTES = new int[32, 2];

        public long PRIVATE_CALL_TIMER_MS = 4000;
        public long EMERGENCY_CALL_TIMER_MS = 4000;
        public long PRIVATE_CALL_TIMER_DEFAULT_MS = 4000;
        public long EMERGENCY_CALL_TIMER_DEFAULT_MS = 4000;

        public int NO_REG_RESPONSES = 1;
        public int NO_ALLOWED_DATA_SES = 29;
        public int NO_ALLOWED_VOICE_SES = 29;

        /// <summary>
        /// Decode writes into this existing four-element array without resizing it, so the count in
        /// the stream must not exceed four.
        /// </summary>
        public int[] ControlChListDisplay = new int[] { 1, 0, 0, 0 };

        //time based roll over announcement
        public bool DoTimedRollOver;
        /// <summary>
        /// Before writing, Encode resets an hour outside 0 to 23, or a minute outside 0 to 59, to
        /// zero on this object.
        /// </summary>
        public int RoHour;
        public int RoMinute;

        public int CIRC_LIMIT = 10;

        //Program Device Tokens
        public int SOCKET_CONNECTION_TOKEN_TIMEOUT_MS = 600000;
        public int SERIAL_CONNECTION_TOKEN_TIMEOUT_MS = 60000;

        public int GROUP_CALL_HANG_TIME_DEFAULT_MS = 3000;
        public int PRIVATE_CALL_HANG_TIME_DEFAULT_MS = 4000;
        public int EMERGENCY_CALL_HANT_TIME_DEFAULT_MS = 4000;

        public long CC_INTERFERENCE_DEBOUNCE_MS = 30000;
        
        public bool IGNORE_REPEATER_ALARMS = false;

        public bool FAILSOFT_ELIGIBLE    = false;
        public int FAILSOFT_BEACON_DURATION_MS = 480;
        public int FAILSOFT_BEACON_INTERVAL_SEC = 5;

        public bool PN_ALL_REGISTRATIONS = false;

        public int REMOTE_REPEATER_PROG_UDP_LISTEN_PORT = 38001;

        /// <summary>
        /// Writes the version word and then each section in a fixed order that Decode mirrors read
        /// for read. A field added here needs a matching read in Decode behind a new version gate,
        /// with EncodeVersion raised to that gate. Any exception ends writing silently and leaves
        /// the bytes already written in the stream.
        /// </summary>
        public void Encode(Stream os)
		{
			try 
			{
				Trident.ByteShift.PutUint64(EncodeVersion, os);
				Trident.ByteShift.PutUint32(GROUP_CALL_HANG_TIME_MS, os);
                Trident.ByteShift.PutUint32(ARB_Q_TIME_MS, os);
				Trident.ByteShift.PutUint16(P2P_LISTEN_PORT, os);
				Trident.ByteShift.PutUint16(P2P_LISTENERS, os);
                // Strictly greater than the threshold: a newer Version sends CC_INDEX_ENCODE in
                // this 16-bit slot in place of CC_ID.
                if (Version > 1103890743388)
                    Trident.ByteShift.PutUint16((int)CC_INDEX_ENCODE, os);
                else
				    Trident.ByteShift.PutUint16(CC_ID, os);
				Trident.ByteShift.PutUint16(CC_SLOT, os);
                Trident.ByteShift.PutUint16(USER_RECORD_VERSION, os);
				Trident.ByteShift.PutUint16(LOCAL_SITE_ID, os);
				Trident.ByteShift.PutUint16(LOCAL_NET_ID, os);
				Trident.ByteShift.PutUint16(OTA_NETWORK_BYTE, os);
                Trident.ByteShift.PutUint32(CALL_ALERT_RETRY_MS, os);
				Trident.ByteShift.PutUint32(CALL_ALERT_RETRY, os);

                //version 12
                Trident.ByteShift.PutDouble(ATT_TH_ZERO, os);
				Trident.ByteShift.PutDouble(ATT_TH_ONE, os);
				Trident.ByteShift.PutDouble(ATT_TH_TWO, os);
				Trident.ByteShift.PutUint16(ATT_SAMPLE_MS, os);
				Trident.ByteShift.PutUint16(ATT_SAMPLES, os);
				Trident.ByteShift.PutUint16(OTA_MTU_BYTES, os);
				Trident.ByteShift.PutUint16(FRAGMENT_SIZE, os);
                Trident.ByteShift.PutUint32(CONTROLLER_DMRII_ID, os);

                //version 15
                Trident.ByteShift.PutUint16(MULTISITE_UDP_STARTING_PORT, os);
                Trident.ByteShift.PutUint16(MULTISITE_UDP_SOCKET_COUNT, os);

                //version 1099595710487
                Trident.ByteShift.PutUint16(MULTISITE_PING_INTERVAL, os);
                // Single-byte fields are cut to their low eight bits, so a PRIVATE_CALL_TRY of 258
                // would be written as 2.
                os.WriteByte((byte)PRIVATE_CALL_TRY);
                Trident.ByteShift.PutUint16(PRIVATE_CALL_RETRY_INTERVAL_MS, os);
                os.WriteByte((byte)MAX_RESOURCE_AGE_SEC);
                // The long is cast to int before the 16-bit write; Decode reads it back from the
                // same 16-bit slot into the long field.
                Trident.ByteShift.PutUint16((int)RESOURCE_AGE_SAMPLE_MS, os);
                Trident.ByteShift.PutUint16((int)SESSION_WATCHDOG_INTERVAL_MS, os);
                Trident.ByteShift.PutUint32(DataScheduler_Startup_Delay, os);

                // The loop lengths come from the array itself, so the number of doubles written
                // follows FQWT's shape at encode time, which is 100 with the initializer above.
                for (int i = 0; i < FQWT.GetLength(0); i++)
                    for (int j = 0; j < FQWT.GetLength(1); j++)
                        for (int k = 0; k < FQWT.GetLength(2); k++)
                            Trident.ByteShift.PutDouble(FQWT[i, j, k], os);

                //version 1099595710499
                os.WriteByte((byte)MELDERIA_NEIGHBOR_SESSION_Q);
                os.WriteByte((byte)MELDERIA_RADIO_EN_DIS_Q);
                os.WriteByte((byte)MELDERIA_CALL_ALERT_Q);
                os.WriteByte((byte)MELDERIA_GROUP_FILE_TRANSFER_Q);
                os.WriteByte((byte)MELDERIA_PRIVATE_CALL_QUERY_Q);
                os.WriteByte((byte)MELDERIA_REG_Q);
                os.WriteByte((byte)MELDERIA_SU_TEXT_Q);
                os.WriteByte((byte)MELDERIA_LRRP_Q);
                Trident.ByteShift.PutUint16(OTA_LRRP_PORT, os);
                os.WriteByte((byte)OTA_LRRP_CSBK_TRIES);
                Trident.ByteShift.PutUint16(OTA_TEXT_PORT, os);
                Trident.ByteShift.PutUint16(OTA_TELEMETRY_PORT, os);
                Trident.ByteShift.PutUint16(OTA_RAW_PORT, os);
                Trident.ByteShift.PutUint16(TP_LRRP_LISTEN_PORT, os);
                Trident.ByteShift.PutUint16(TP_PN_LISTEN_PORT, os);
                Trident.ByteShift.PutUint16(TP_TELEMETRY_LISTEN_PORT, os);
                Trident.ByteShift.PutUint16(TP_RAW_LISTEN_PORT, os);
                Trident.ByteShift.PutUint16(PN_SUBSCRIPTION_LIMIT_PER_SOCKET, os);
                os.WriteByte((byte)PN_SOCKET_LIMIT);
                Trident.ByteShift.PutUint16(PN_SEND_DELAY_MS, os);
                os.WriteByte((byte)TMS_MSG_LIMIT_PER_SU);
                os.WriteByte((byte)MAX_BUSY_Q_SIZE);
                Trident.ByteShift.PutUint16(REBOOT_DELAY_MS, os);
                // Booleans travel as one byte, 1 for true and 0 for false.
                os.WriteByte(REPEATERS_ON ? (byte)1 : (byte)0);
                Trident.ByteShift.PutUint16((int)NET_FAC_READ_TIMEOUT_MS, os);
                Trident.ByteShift.PutUint16(NET_MSG_TIMEOUT, os);
                os.WriteByte(NTP_SERVER ? (byte)1 : (byte)0);
                // Strings go through StringByteShift, and Decode reads them back with GetString at
                // the same position.
                StringByteShift.PutString(NTP_SERVER_ADDRESS, os);
	            Trident.ByteShift.PutUint32(NTP_CLIENT_UPDATE_INTERVAL_MS, os);

                //version 1099595710502
                Trident.ByteShift.PutUint16(RDAC_LISTEN_PORT, os);
                Trident.ByteShift.PutUint32(CIRC_INTERVAL_MS, os);
                // TP_TEXT_LISTEN_PORT is written here, apart from the other Teleport ports written
                // earlier, and Decode reads it at this same position.
                Trident.ByteShift.PutUint16(TP_TEXT_LISTEN_PORT, os);
                for (int i = 0; i < BSI_SCHEDULE_MINUTES.GetLength(0); i++)
                    for (int j = 0; j < BSI_SCHEDULE_MINUTES.GetLength(1); j++)
                        Trident.ByteShift.PutUint16(BSI_SCHEDULE_MINUTES[i, j], os);

                //version 1099595710505
                for (int i = 0; i < MAX_NEIGHBOR_SITES; i++)
                    Trident.ByteShift.PutUint16(RF_NEIGHBOR_SITES != null && i < RF_NEIGHBOR_SITES.Length ? RF_NEIGHBOR_SITES[i] : 0, os);

                //version 1099595710508
                os.WriteByte(TP_LRRP_ENABLE_FIXED_RESPONSE_ADDR ? (byte)1 : (byte)0);
                StringByteShift.PutString(TP_LRRP_FIXED_RESPONSE_ADDR, os);
                Trident.ByteShift.PutUint16(TP_LRRP_FIXED_RESPONSE_PORT, os);
                os.WriteByte(TP_TMS_ENABLE_FIXED_RESPONSE_ADDR ? (byte)1 : (byte)0);
                StringByteShift.PutString(TP_TMS_FIXED_RESPONSE_ADDR, os);
                Trident.ByteShift.PutUint16(TP_TMS_FIXED_RESPONSE_PORT, os);

                //version 1099595710513
                os.WriteByte((byte)NO_REG_RESPONSES);
                os.WriteByte((byte)NO_ALLOWED_DATA_SES);

                //version 1099595710519
                Trident.ByteShift.PutUint24InBuf(LRRP_DELAY_BEFORE_SEND_MS, os);
                Trident.ByteShift.PutUint24InBuf(TMS_DELAY_BEFORE_SEND_MS, os);

                //version 1099595710521
                Trident.ByteShift.PutUint24InBuf(CALL_END_HANG_TIME_MS, os);

                //version 1099595710532
                Trident.ByteShift.PutUint32(PRIVATE_CALL_TIMER_MS, os);
                Trident.ByteShift.PutUint32(EMERGENCY_CALL_TIMER_MS, os);

                //version 1099595710543
                os.WriteByte((byte)NO_ALLOWED_VOICE_SES);

                // The element count is written as one byte ahead of the elements, so Decode knows
                // how many bytes to read.
                int n = ControlChListDisplay.Length;
                os.WriteByte((byte)n);
                for (int i = 0; i < n; i++)
                {
                    os.WriteByte((byte)ControlChListDisplay[i]);
                }

                //time based roll over announcement added 1103890613783
                os.WriteByte(DoTimedRollOver ? (byte)1 : (byte)0);

                // The clamp changes the field itself, so calling Encode alters RoHour or RoMinute
                // on this object. Example: RoHour 25 becomes 0 both in the stream and in the
                // field.
                if (RoHour < 0 || RoHour > 23)
                {
                    RoHour = 0;
                }

                if (RoMinute < 0 || RoMinute > 59)
                {
                    RoMinute = 0;
                }

                os.WriteByte((byte)(RoHour));
                os.WriteByte((byte)(RoMinute));

                //added for TAC_NM 13.39
                Trident.ByteShift.PutUint16((int)CIRC_LIMIT, os);

                //added for TAC_NM 14
                Trident.ByteShift.PutUint24InBuf(SOCKET_CONNECTION_TOKEN_TIMEOUT_MS, os);
                Trident.ByteShift.PutUint24InBuf(SERIAL_CONNECTION_TOKEN_TIMEOUT_MS, os);

                //added for TAC_NM 13.39 ecc true interference sensing
                Trident.ByteShift.PutUint32(CC_INTERFERENCE_DEBOUNCE_MS, os);

                //added for TAC_NM 14.04
                os.WriteByte(IGNORE_REPEATER_ALARMS ? (byte)0x01 : (byte)0x00);

                //NM 15.06 (BETA) for Fail Soft CC
                os.WriteByte(FAILSOFT_ELIGIBLE ? (byte)0x01 : (byte)0x00);
                Trident.ByteShift.PutUint16(FAILSOFT_BEACON_DURATION_MS, os);
                os.WriteByte((byte)FAILSOFT_BEACON_INTERVAL_SEC);

                //NM 16.27 remote progaming of repeaters
                Trident.ByteShift.PutUint16((int)REMOTE_REPEATER_PROG_UDP_LISTEN_PORT, os);

                //1112446927030
                byte[] db = new byte[2] { 0, 0 };
                os.Write(db, 0, 2);

                //1112866291923
                os.WriteByte(PN_ALL_REGISTRATIONS ? (byte)1 : (byte)0);
            }
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Reads the version word, then the base fields unconditionally, then each later section
		/// only when Version is at or above that section's threshold. Fields in sections the stream
		/// lacks keep whatever value this object already held. An exception stops the read with no
		/// report to the caller: fields already read keep their new values and the rest keep their
		/// old ones.
		/// </summary>
		public void Decode(Stream ios)
		{
			try 
			{
				// Overwrites Version before any gate is tested, so every check below refers to the
				// stream's own version.
				Version = Trident.ByteShift.GetUint64(ios);
				GROUP_CALL_HANG_TIME_MS = Trident.ByteShift.GetUint32(ios);
				ARB_Q_TIME_MS = Trident.ByteShift.GetUint32(ios);
				P2P_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
				P2P_LISTENERS = Trident.ByteShift.GetUint16(ios);
				// When the encoder's Version was past its threshold, this slot holds
				// CC_INDEX_ENCODE, yet it is still stored in CC_ID.
				CC_ID = Trident.ByteShift.GetUint16(ios);
				CC_SLOT = Trident.ByteShift.GetUint16(ios);
                USER_RECORD_VERSION = Trident.ByteShift.GetUint16(ios);
				LOCAL_SITE_ID = Trident.ByteShift.GetUint16(ios);
				LOCAL_NET_ID = Trident.ByteShift.GetUint16(ios);
				OTA_NETWORK_BYTE = Trident.ByteShift.GetUint16(ios);
                CALL_ALERT_RETRY_MS = Trident.ByteShift.GetUint32(ios);
				CALL_ALERT_RETRY = Trident.ByteShift.GetUint32(ios);

				// Gates compare with >= and run in ascending order, matching the order Encode
				// writes; each gate's reads must stay exactly in step with that section's writes.
				if (Version >= 12)
				{
					ATT_TH_ZERO = Trident.ByteShift.GetDouble(ios);
					ATT_TH_ONE = Trident.ByteShift.GetDouble(ios);
					ATT_TH_TWO = Trident.ByteShift.GetDouble(ios);
					ATT_SAMPLE_MS = Trident.ByteShift.GetUint16(ios);
					ATT_SAMPLES = Trident.ByteShift.GetUint16(ios);
					OTA_MTU_BYTES = Trident.ByteShift.GetUint16(ios);
					FRAGMENT_SIZE = Trident.ByteShift.GetUint16(ios);
                    // Read as an unsigned 32-bit value and cast to int; the default 0xFFFCDA fits
                    // without a change of sign.
                    CONTROLLER_DMRII_ID = (int)Trident.ByteShift.GetUint32(ios);
				}

                if (Version >= 15)
                {
                    //versison 15
                    MULTISITE_UDP_STARTING_PORT = Trident.ByteShift.GetUint16(ios);
                    MULTISITE_UDP_SOCKET_COUNT = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1099595710487)
                {
                    MULTISITE_PING_INTERVAL = Trident.ByteShift.GetUint16(ios);
                    // Stream.ReadByte returns the byte as 0 to 255, or -1 at the end of the
                    // stream, and that -1 would be stored as is.
                    PRIVATE_CALL_TRY = ios.ReadByte();
                    PRIVATE_CALL_RETRY_INTERVAL_MS = Trident.ByteShift.GetUint16(ios);
                    MAX_RESOURCE_AGE_SEC = ios.ReadByte();
                    RESOURCE_AGE_SAMPLE_MS = Trident.ByteShift.GetUint16(ios);
                    SESSION_WATCHDOG_INTERVAL_MS = Trident.ByteShift.GetUint16(ios);
                    DataScheduler_Startup_Delay = (int)Trident.ByteShift.GetUint32(ios);
                    // Fills the existing FQWT array in place, so its shape here must match the
                    // encoder's for the fields that follow to line up.
                    for (int i = 0; i < FQWT.GetLength(0); i++)
                        for (int j = 0; j < FQWT.GetLength(1); j++)
                            for (int k = 0; k < FQWT.GetLength(2); k++)
                                FQWT[i, j, k] = Trident.ByteShift.GetDouble(ios);
                }

                if (Version >= 1099595710499)
                {
                    MELDERIA_NEIGHBOR_SESSION_Q = ios.ReadByte();
                    MELDERIA_RADIO_EN_DIS_Q = ios.ReadByte();
                    MELDERIA_CALL_ALERT_Q = ios.ReadByte();
                    MELDERIA_GROUP_FILE_TRANSFER_Q = ios.ReadByte();
                    MELDERIA_PRIVATE_CALL_QUERY_Q = ios.ReadByte();
                    MELDERIA_REG_Q = ios.ReadByte();
                    MELDERIA_SU_TEXT_Q = ios.ReadByte();
                    MELDERIA_LRRP_Q = ios.ReadByte();
                    OTA_LRRP_PORT = Trident.ByteShift.GetUint16(ios);
                    OTA_LRRP_CSBK_TRIES = ios.ReadByte();
                    OTA_TEXT_PORT = Trident.ByteShift.GetUint16(ios);
                    OTA_TELEMETRY_PORT = Trident.ByteShift.GetUint16(ios);
                    OTA_RAW_PORT = Trident.ByteShift.GetUint16(ios);
                    TP_LRRP_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    TP_PN_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    TP_TELEMETRY_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    TP_RAW_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    PN_SUBSCRIPTION_LIMIT_PER_SOCKET = Trident.ByteShift.GetUint16(ios);
                    PN_SOCKET_LIMIT = ios.ReadByte();
                    PN_SEND_DELAY_MS = Trident.ByteShift.GetUint16(ios);
                    TMS_MSG_LIMIT_PER_SU = ios.ReadByte();
                    MAX_BUSY_Q_SIZE = ios.ReadByte();
                    REBOOT_DELAY_MS = Trident.ByteShift.GetUint16(ios);
                    // Any nonzero byte reads as true here, unlike IGNORE_REPEATER_ALARMS and
                    // FAILSOFT_ELIGIBLE below, which are true only for exactly 0x01; a byte of 2
                    // gives true here but false there.
                    REPEATERS_ON = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                    NET_FAC_READ_TIMEOUT_MS = Trident.ByteShift.GetUint16(ios);
                    NET_MSG_TIMEOUT = Trident.ByteShift.GetUint16(ios);
                    NTP_SERVER = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                    NTP_SERVER_ADDRESS = StringByteShift.GetString(ios);
                    NTP_CLIENT_UPDATE_INTERVAL_MS = (int)Trident.ByteShift.GetUint32(ios);
                }

                if (Version >= 1099595710502)
                {
                    RDAC_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    CIRC_INTERVAL_MS = Trident.ByteShift.GetUint32(ios);
                    TP_TEXT_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                    for (int i = 0; i < BSI_SCHEDULE_MINUTES.GetLength(0); i++)
                        for (int j = 0; j < BSI_SCHEDULE_MINUTES.GetLength(1); j++)
                            BSI_SCHEDULE_MINUTES[i, j] = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1099595710505)
                {
                    // A new array replaces any existing one, sized by this object's
                    // MAX_NEIGHBOR_SITES rather than by any value in the stream.
                    RF_NEIGHBOR_SITES = new int[MAX_NEIGHBOR_SITES];
                    for (int i = 0; i < MAX_NEIGHBOR_SITES; i++)
                        RF_NEIGHBOR_SITES[i] = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1099595710508)
                {
                    TP_LRRP_ENABLE_FIXED_RESPONSE_ADDR = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                    TP_LRRP_FIXED_RESPONSE_ADDR = StringByteShift.GetString(ios);
                    TP_LRRP_FIXED_RESPONSE_PORT = Trident.ByteShift.GetUint16(ios);
                    TP_TMS_ENABLE_FIXED_RESPONSE_ADDR = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                    TP_TMS_FIXED_RESPONSE_ADDR = StringByteShift.GetString(ios);
                    TP_TMS_FIXED_RESPONSE_PORT = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1099595710513)
                {
                    NO_REG_RESPONSES = ios.ReadByte();
                    NO_ALLOWED_DATA_SES = ios.ReadByte();
                }

                if( Version >= 1099595710519 )
                {
                    LRRP_DELAY_BEFORE_SEND_MS = Trident.ByteShift.GetUint24FromBuf(ios);
                    TMS_DELAY_BEFORE_SEND_MS = Trident.ByteShift.GetUint24FromBuf(ios);
                }

                if (Version >= 1099595710521)
                {
                    CALL_END_HANG_TIME_MS = Trident.ByteShift.GetUint24FromBuf(ios);
                }

                if (Version >= 1099595710532)
                {
                    PRIVATE_CALL_TIMER_MS = Trident.ByteShift.GetUint32(ios);
                    EMERGENCY_CALL_TIMER_MS = Trident.ByteShift.GetUint32(ios);
                }
                
                if (Version >= 1099595710543)
                {
                    NO_ALLOWED_VOICE_SES = ios.ReadByte();
                }

                // The control channel list and the rollover time share one gate, matching the
                // encoder, which writes them together.
                if (Version >= 1103890743388)
                {
                    // The count is read from the stream and used as is: a count above the array's
                    // four elements throws, and the catch below then ends the decode. A -1 at the
                    // end of the stream skips the loop.
                    int n = ios.ReadByte();
                    for (int i = 0; i < n; i++)
                    {
                        ControlChListDisplay[i] = ios.ReadByte();
                    }

                    DoTimedRollOver = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                    // Apart from the 24 case below, hour and minute are stored with no range
                    // check; Encode later resets values that are out of range to zero.
                    RoHour = ios.ReadByte();
                    if (RoHour == 24) //Translate 24:00 to 00:00 - since all times should be 0 based
                    {
                        RoHour = 0;
			        }
                    RoMinute = ios.ReadByte();

                }

                if (Version >= 1103890743389)
                {
                    CIRC_LIMIT = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1103890743399)
                {
                    SOCKET_CONNECTION_TOKEN_TIMEOUT_MS = Trident.ByteShift.GetUint24FromBuf(ios);
                    SERIAL_CONNECTION_TOKEN_TIMEOUT_MS = Trident.ByteShift.GetUint24FromBuf(ios);
                }

                if (Version >= 1103890743401)
                {
                    CC_INTERFERENCE_DEBOUNCE_MS = Trident.ByteShift.GetUint32(ios);
                }

                if (Version >= 1103890743422)
                {
                    IGNORE_REPEATER_ALARMS = (ios.ReadByte() == (byte)0x01 ? true : false);
                }

                if (Version >= 1112396529837)
                {
                    FAILSOFT_ELIGIBLE = (ios.ReadByte() == (byte)0x01 ? true : false);
                    FAILSOFT_BEACON_DURATION_MS = Trident.ByteShift.GetUint16(ios);
                    FAILSOFT_BEACON_INTERVAL_SEC = ios.ReadByte();
                    // The remote programming port is read inside the failsoft block, and the
                    // encoder writes it straight after the failsoft fields, so the positions
                    // agree.
                    REMOTE_REPEATER_PROG_UDP_LISTEN_PORT = Trident.ByteShift.GetUint16(ios);
                }

                if (Version >= 1112446927030)
                {
                    //read past 2 bytes of junk from a string I botched
                    byte[] dummy = new byte[2];
                    // Consumes the two zero bytes that Encode writes at the matching spot.
                    ios.Read(dummy, 0, 2);
                }

                if (Version >= 1112866291923)
                {
                    PN_ALL_REGISTRATIONS = (ios.ReadByte() == 0 ? (byte)0 : (byte)1) != 0;
                }
			}
			catch(Exception)
			{
			}
		}		

    } //end nticonfig class

namespace rtd
{
/// <summary>
/// A message carrying two session ids, new and then old, after the base message header.
/// </summary>
public class NnmUpdateSessionId : MelderiaRtdMsg
{
    public const int OP_CODE = 126;		
	public override int OpCode { get { return OP_CODE; } }

	public Tuuid newSessionId = new Tuuid();
	public Tuuid oldSessionId = new Tuuid();
		
    public override void Encode( System.IO.Stream os )
    {
        // Len is set before base.Encode runs, so the fixed value is in place when the base writes;
        // Decode does not check it.
        Len = 33;
        base.Encode( os );
        // The new id goes first, and Decode reads the two ids in the same order.
        newSessionId.Encode(os);
        oldSessionId.Encode(os);
    }

    public override void Decode( System.IO.Stream ios )
    {
        base.Decode( ios );
        newSessionId.Decode(ios);
        oldSessionId.Decode(ios);
    }
				
} //end NnmUpdateSessionId

/// <summary>
/// A one-byte message that reports whether interference is present.
/// </summary>
public class NnmInterferenceRtd : MelderiaRtdMsg
{
	public const int OP_CODE = 86;
	public override int OpCode { get { return OP_CODE; } }

    public bool InterferenceDetected;

    public override void Encode(System.IO.Stream os)
    {
        Len = 1;
        base.Encode(os);
        // Sends 0x01 for true and 0x02, not 0x00, for false; Decode treats every byte other than
        // 0x01 as false, so both map back correctly.
        os.WriteByte(InterferenceDetected ? (byte)0x01 : (byte)0x02);
    }

    public override void Decode(System.IO.Stream ios)
    {
        base.Decode(ios);
        InterferenceDetected = (ios.ReadByte() == 0x01 ? true : false);
    }

} //end NnmInterferenceRtd

} //end rtd namespace

/// <summary>
/// A net message that carries a time as text in TIME_FORMAT.
/// </summary>
public class NnmTimeSet : MelderiaNetMsg
{
    public const int OP_CODE = 87;
    public override int OpCode { get { return OP_CODE; } }

    /// <summary>
    /// The form of TimeString, here and in NnmTimeReturn.
    /// </summary>
    public const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

    public string TimeString = "";
    public override void Encode(Stream s)
    {
        // Len is one more than the number of UTF-16 characters in TimeString. A string in
        // TIME_FORMAT has 19 characters, giving 20; the empty default gives 1.
        Len = TimeString.Length + 1;
        base.Encode(s);

        StringByteShift.PutString(TimeString, s);
    }

    public override void Decode(Stream s)
    {
        base.Decode(s);

        // Only the string is read after the base header; the decoded Len is not compared with the
        // string's length.
        TimeString = StringByteShift.GetString(s);
    }
} //end NnmTimeSet
} //end namespace

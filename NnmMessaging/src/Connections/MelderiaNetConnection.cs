/*
 * Manages one link to a remote site. It builds a modem, serial or socket connection from Args,
 * runs a challenge, token and access handshake over that connection's messages, and then downloads
 * and caches the site's configuration, info, user role and alerts. Connect subscribes to the
 * connection's receive and loss events. Received messages are routed by opcode to handlers, which
 * move the status forward through ChangeStatus; ChangeStatus also filters some transitions and
 * raises ConnStatusChanged. Once Connected, callers run DoInitialDownloads or the single Update
 * methods, which send nothing until IsAuthenticated is set. Cached results are replaced and read
 * under per-value locks, and Reconnect clears all of them before it starts a new handshake.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using NnmMessaging;
using NnmMessaging.Encryption;
using NnmMessaging.Connections;
using NnmMessaging.auth;
using NnmMessaging.Compression;
using NnmMessaging.AlertsAlarms;
using NnmMessaging.UserRole;


namespace NnmMessaging.Connections
{
    public class MelderiaNetConnection
    {
        /// <summary>
        /// A successful handshake runs from WaitForChallenge through WaitForTokenResponse or
        /// WaitForAccessResponse to Connected. Unauthorized and Disconnected end an attempt, and
        /// Idle is the status before any Connect.
        /// </summary>
        public enum NncStatus { WaitForChallenge, WaitForChallengeResponse, WaitForTokenResponse, WaitForAccessResponse, Connected, Unauthorized, Disconnected, Idle };
        private NncStatus status = NncStatus.Idle;
        public event NetConStatusChangedHandler ConnStatusChanged;
        public event EventHandler AlertsAlarmsUpdated;
        public event EventHandler InitialDownloadsAttempted;
        /// <summary>
        /// The runtime type of Args decides which connection class MakeConnection creates; with
        /// Args null no connection is built and Connect returns false.
        /// </summary>
        public MelderiaSingleConnectionArgs Args;
        private MelderiaConnection connection;

        /// <summary>
        /// firstConnectionAttempt is set once and kept across DoRetry calls. connectionStartTime is
        /// reset on every Connect and cleared by Disconnect. attemptCount counts Connect calls
        /// since the last Reconnect.
        /// </summary>
        private DateTime firstConnectionAttempt = DateTime.MinValue;
        private DateTime connectionStartTime = DateTime.MinValue;
        private int attemptCount;
        /// <summary>
        /// Empty until a token is issued; a non-empty value makes the next accepted challenge send
        /// an access request instead of a username and password token request.
        /// </summary>
        public string SecurityToken = "";
        public string NmVersion = "";
        public string Username = "";
        public string Password = "";
        /// <summary>
        /// Each cached download is replaced as a whole reference under its own lock below, so a
        /// reader gets either the old object or the new one.
        /// </summary>
        private MelderiaConfig lastKnownConfiguration;
        private NnmMelderiaInfoResp lastKnownMelderiaInfo;
        private NnmMessaging.AlertsAlarms.MelderiaAlarmsAlertsContainer lastKnownControllerAlerts;
        /// <summary>
        /// Reset to a new empty list rather than null, so readers can enumerate it without a null
        /// check.
        /// </summary>
        private List<MelderiaRepeaterAlarm> lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
        /// <summary>
        /// MONITOR is the role assumed until UpdateUserRole gets a signed reply, and the value
        /// Reconnect restores.
        /// </summary>
        private NnmMessaging.UserRole.UserRolesEnum lastKnownUserRole = NnmMessaging.UserRole.UserRolesEnum.MONITOR;
        /// <summary>
        /// This lock also guards lastKnownRepeaterAlarms, so UpdateAlertsAlarms replaces or clears
        /// both together.
        /// </summary>
        private object lockLastKnownControllerAlerts = new object();
        private object lockLastKnownConfiguration = new object();
        private object lockLastKnownMelderiaInfo = new object();
        private object lockLastKnownUserRole = new object();

        /// <summary>
        /// -1 until a configuration has been read; it keeps the last site ID even after Reconnect
        /// nulls the configuration.
        /// </summary>
        private int lastKnownSiteNum = -1;
        /// <summary>
        /// isTokenRenewal makes HandleNnmTokenResponse ignore token replies while UpdateToken waits
        /// for its own. isReconnect makes a newly issued token be confirmed by an access request
        /// before Connected. Being volatile, these flags are read fresh by whichever thread checks
        /// them.
        /// </summary>
        private volatile bool isTokenRenewal = false;
        private volatile bool isAuthenticated = false;
        private volatile bool isConnectionAttempted = false;
        private volatile bool isDownloadsAttempted = false;
        private volatile bool isOutOfNetwork = false;
        private volatile bool isReconnect = false;

        public int LastKnownSiteNum
        {
            get
            {
                // Refreshes the cached number whenever a configuration exists. For example, after
                // Reconnect clears a configuration whose LOCAL_SITE_ID was 7, the property still
                // returns 7.
                if (LastKnownConfiguration != null)
                {
                    lastKnownSiteNum = LastKnownConfiguration.LOCAL_SITE_ID;
                }
                return lastKnownSiteNum;
            }
        }

        public MelderiaConfig LastKnownConfiguration
        {         
            get
            {   
                bool tookLock = false;
                MelderiaConfig iLastKnownConfig;
                try
                {
                    // Monitor.Enter with a ref flag is the form a lock statement expands to. The
                    // finally releases only when the lock was actually taken. Every cached value
                    // here uses the same pattern.
                    Monitor.Enter(lockLastKnownConfiguration, ref tookLock);
                    iLastKnownConfig = lastKnownConfiguration;
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownConfiguration);
                    }
                }
                return iLastKnownConfig;
            }
        }

        public NnmMelderiaInfoResp LastKnownMelderiaInfo
        {
            get
            {
                bool tookLock = false;
                NnmMelderiaInfoResp iLastKnownMelderiaInfo;
                try
                {
                    Monitor.Enter(lockLastKnownMelderiaInfo, ref tookLock);
                    iLastKnownMelderiaInfo = lastKnownMelderiaInfo;
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownMelderiaInfo);
                    }
                }
                return iLastKnownMelderiaInfo;
            }
        }
        public UserRolesEnum LastKnowUserRole
        {
            get
            {
                bool tookLock = false;
                UserRolesEnum iLastKnownUserRole;
                try
                {
                    Monitor.Enter(lockLastKnownUserRole, ref tookLock);
                    iLastKnownUserRole = lastKnownUserRole;
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownUserRole);
                    }
                }
                return iLastKnownUserRole;
            }
        }

        public NnmMessaging.AlertsAlarms.MelderiaAlarmsAlertsContainer LastKnownControllerAlerts
        {
            get
            {
                bool tookLock = false;
                NnmMessaging.AlertsAlarms.MelderiaAlarmsAlertsContainer iLastKnownControllerAlerts;
                try
                {
                    Monitor.Enter(lockLastKnownControllerAlerts, ref tookLock);
                    iLastKnownControllerAlerts = lastKnownControllerAlerts;
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownControllerAlerts);
                    }
                }
                return iLastKnownControllerAlerts;
            }
        }

        public List<MelderiaRepeaterAlarm> LastKnownRepeaterAlarms
        {
            get
            {
                bool tookLock = false;
                List<MelderiaRepeaterAlarm> iLastKnownRepeaterAlarms;
                try
                {
                    // Uses the controller-alerts lock and returns the list reference itself, not a
                    // copy.
                    Monitor.Enter(lockLastKnownControllerAlerts, ref tookLock);
                    iLastKnownRepeaterAlarms = lastKnownRepeaterAlarms;
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownControllerAlerts);
                    }
                }
                return iLastKnownRepeaterAlarms;
            }
        }

        public NncStatus Status
        {
            get
            {
                return this.status;
            }
        }

        
        public DateTime FirstConnectionAttempt
        {
            get
            {
                return firstConnectionAttempt;
            }
        }

        public DateTime ConnectionStartTime
        {
            get
            {
                return connectionStartTime;
            }
        }

        public int AttemptCount
        {
            get
            {
                return attemptCount;
            }
        }


        public bool IsAuthenticated
        {
            get
            {
                return isAuthenticated;
            }
        }

        public bool IsConnectionAttempted
        {
            get
            {
                return isConnectionAttempted;
            }
        }

        public bool IsDownloadsAttempted
        {
            get
            {
                return isDownloadsAttempted;
            }
        }

        public bool IsSupportsAlertsAlarms
        {
            get
            {
                bool bResult = false;
                bool tookLock = false;
                try
                {
                    Monitor.Enter(lockLastKnownMelderiaInfo, ref tookLock);
                    // False until UpdateMelderiaInfo has cached a reply. Otherwise the long form
                    // of the remote version is compared with the fixed threshold, and any version
                    // at or above it qualifies.
                    if(lastKnownMelderiaInfo != null && lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1103890743398L)
                    {
                        bResult = true;
                    }
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownMelderiaInfo);
                    }
                }
                return bResult;
            }
        }

        public bool IsOutOfNetwork
        {
            get
            {
                return isOutOfNetwork;
            }

            set
            {
                isOutOfNetwork = value;
            }
        }

        public bool IsNmUpdateRequired(string localNmVersion)
        {
            
            bool bResult = false;

            NmComparer nmComparer = new NmComparer();
            
            // True only when a remote version is known and the local one is not equal or greater.
            // Before any token reply, NmVersion is empty and the result is false.
            if(!string.IsNullOrEmpty(NmVersion) && !nmComparer.IsVersionEqualOrGreater(localNmVersion, NmVersion))
            {
                bResult = true;
            }
            
            return bResult;
        }



        public MelderiaNetConnection()
        {

        }

        public MelderiaNetConnection(NncStatus status)
        {
            this.status = status;
            // Starting as Disconnected or Unauthorized marks the connection as already attempted,
            // so IsConnectionAttempted is true without calling Connect.
            if (status == NncStatus.Disconnected || status == NncStatus.Unauthorized)
            {
                isConnectionAttempted = true;
            }
        }

        /// <summary>
        /// SecurityToken is emptied by the reset, so the accepted challenge asks for a new token.
        /// isReconnect then makes that token go through an access request before the status becomes
        /// Connected.
        /// </summary>
        public bool Reconnect()
        {
            ResetConnectionVars();  //don't want to reset firstAttempt and connectionStart in attemptRetry loop
            isReconnect = true;
            return Connect();
        }

        public bool Connect()
        {
            bool bSuccess = false;
            // Counted even when no connection can be built. The connection object is created only
            // on the first call and reused by later ones.
            attemptCount++;

            if (connection == null)
            {
                MakeConnection();
                //if reconnect from no connection saved, bump timeout so that next message(info req) sent doesn't timeout
                if (connection != null)
                {
                    connection.BumpTimeout();
                }
            }

            if (connection != null)
            {
                if (firstConnectionAttempt == DateTime.MinValue)
                {
                    firstConnectionAttempt = DateTime.Now;
                }
                connectionStartTime = DateTime.Now;
                // Reported before the transport connects. If the connect below fails, the status
                // stays as set here. If already Connected, ChangeStatus ignores this request.
                ChangeStatus(NncStatus.WaitForChallenge);
                // Removing before adding keeps exactly one subscription per handler. Without it,
                // each retry would deliver every message to the handlers once more.
                connection.NnmReceived -= new NnmHandler(con_NnmReceived);
                connection.NnmConnectionLoss -= new NnmConnectionStatus(con_NnmConnectionLoss);
                connection.NnmReceived += new NnmHandler(con_NnmReceived);
                connection.NnmConnectionLoss += new NnmConnectionStatus(con_NnmConnectionLoss);

                try
                {
                    // A successful transport connect starts the handshake with a challenge
                    // connect. A false result or an exception closes only the transport, not
                    // this.Disconnect, so no Disconnected status is raised here.
                    bSuccess = connection.Connect(Args);
                    if (bSuccess)
                    {
                        SendChallengeConnect();
                    }
                    else
                    {
                        connection.Disconnect();
                    }
                }
                catch (Exception)
                {
                    connection.Disconnect();
                }
            }

            // Set even when nothing could be connected, so callers can tell that an attempt
            // happened.
            isConnectionAttempted = true;
            return bSuccess;
        }

        //For resetting when reconnect
        private void ResetConnectionVars()
        {
            if (connection != null)
            {
                // Handlers are detached here and reattached by Connect; the connection object
                // itself is kept for reuse.
                connection.NnmReceived -= new NnmHandler(con_NnmReceived);
                connection.NnmConnectionLoss -= new NnmConnectionStatus(con_NnmConnectionLoss);
            }
            
            firstConnectionAttempt = DateTime.MinValue;
            connectionStartTime = DateTime.MinValue;
            attemptCount = 0;
            bool tookLock = false;
            try
            {
                Monitor.Enter(lockLastKnownConfiguration, ref tookLock);
                // With the caches cleared, IsAuthenticatedAndConfigured and the feature checks
                // report false until the downloads run again.
                lastKnownConfiguration = null;
            }
            finally
            {
                if (tookLock)
                {
                    Monitor.Exit(lockLastKnownConfiguration);
                }
            }
            bool tookLck2 = false;
            try
            {
                Monitor.Enter(lockLastKnownMelderiaInfo, ref tookLck2);
                lastKnownMelderiaInfo = null;
            }
            finally
            {
                if (tookLck2)
                {
                    Monitor.Exit(lockLastKnownMelderiaInfo);
                }
            }
            bool tookLck3 = false;
            try
            {
                Monitor.Enter(lockLastKnownUserRole, ref tookLck3);
                lastKnownUserRole = UserRolesEnum.MONITOR;
            }
            finally
            {
                if (tookLck3)
                {
                    Monitor.Exit(lockLastKnownUserRole);
                }
            }

            bool tookLck4 = false;
            try
            {
                Monitor.Enter(lockLastKnownControllerAlerts, ref tookLck4);
                lastKnownControllerAlerts = null;
                lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
            }
            finally
            {
                if (tookLck4)
                {
                    Monitor.Exit(lockLastKnownControllerAlerts);
                }
            }
            
            isTokenRenewal = false;
            isAuthenticated = false;
            isConnectionAttempted = false;
            isDownloadsAttempted = false;
            isOutOfNetwork = false;
            // Clearing the token and version makes the next handshake request a fresh token, and
            // makes IsNmUpdateRequired return false until that token arrives.
            SecurityToken = "";
            NmVersion = "";
        }


        private void con_NnmConnectionLoss()
        {
            // Called when the transport reports a loss. ChangeStatus keeps Unauthorized instead of
            // replacing it with Disconnected, but authentication is cleared either way.
            ChangeStatus(NncStatus.Disconnected);
            isAuthenticated = false;
        }

        private bool MakeConnection()
        {
            bool madeConnection = true;
            // An Args of any other type leaves connection as it was; only a null Args returns
            // false.
            if (Args != null)
            {
                if (Args is MelderiaModemConnectionArgs)
                {
                    connection = new MelderiaModemConnection();
                }
                else if (Args is MelderiaSerialConnectionArgs)
                {
                    connection = new MelderiaSerialConnection();
                }
                else if (Args is MelderiaSocketConnectionArgs)
                {
                    connection = new MelderiaSocketConnection();
                }
            }
            else
            {
                madeConnection = false;
            }
            return madeConnection;
        }

        private void ChangeStatus(NncStatus updatedStatus)
        {
            //if status is different and doesn't cause weird leapfrog of connecting/connected or connected/conencting
            if (status != updatedStatus)
            {
                if (status == NncStatus.Unauthorized && updatedStatus == NncStatus.Disconnected)
                {
                    //don't change to disconnected when unauthorized, connect catch will disconnect though
                    return;
                }

                if (status == NncStatus.Connected &&
                    (updatedStatus == NncStatus.WaitForAccessResponse
                    || updatedStatus == NncStatus.WaitForChallenge
                    || updatedStatus == NncStatus.WaitForChallengeResponse))
                {
                    return; //handling a reconnect when actually connected already
                }

                else if (status == NncStatus.Connected &&
                    updatedStatus == NncStatus.WaitForTokenResponse)
                {
                    //token renewal
                    return;
                }
                else
                {
                    // The field is updated before the event is raised, so handlers that read
                    // Status see the new value.
                    status = updatedStatus;
                    if (ConnStatusChanged != null)
                    {
                        ConnStatusChanged(this, new NetConStatusChangedEventArgs(updatedStatus));
                    }
                }
            }
        }



        void con_NnmReceived(object sender, MelderiaNetMsg msg)
        {
            // Each known opcode is cast to its message class and handed to its handler;
            // unrecognized opcodes are dropped.
            switch (msg.OpCode)
            {
                case 40:
                    HandleNnmPing((NnmPing)msg);
                    break;

                case 112:
                    HandleNnmChallengeRequest((NnmChallengeRequest)msg);
                    break;

                case 114:
                    HandleNnmChallengeResponse((NnmChallengeResponse)msg);
                    break;

                case 116:
                    HandleNnmTokenResponse((NnmTokenResponse)msg);
                    break;

                case 120:
                    HandleNnmAccessResponse((NnmAccessResponse)msg);
                    break;
                    
                default:
                    break;
            }

        }



        private void SendChallengeConnect()
        {
            NnmChallengeConnect connect = new NnmChallengeConnect();
            connection.Send(connect);
        }

        private void HandleNnmPing(NnmPing msg)
        {
            NnmPong pong = new NnmPong(msg);
            // The pong carries its own copy of the ping's message ID bytes, so the reply matches
            // the request. The connection's timeout is then reset, as Connect also does after
            // building the connection.
            pong.MessageId.val = (byte[])msg.MessageId.val.Clone();
            if (connection != null)
            {
                connection.Send(pong);
                connection.BumpTimeout();
            }
        }



        private void HandleNnmChallengeRequest(NnmChallengeRequest msg)
        {
            // Answers by encrypting the challenge code with a new Tea instance. Status is not
            // changed here; the peer's challenge response decides what follows.
            byte[] challengeCode = msg.ChallengeCode;
            NnmChallengeAnswer answer = new NnmChallengeAnswer();

            Tea enc = new Tea();
            answer.EncryptedChallengeCode = enc.Encrypt(challengeCode);
            connection.Send(answer);
        }


        private void HandleNnmChallengeResponse(NnmChallengeResponse msg)
        {
            // A rejected challenge, or one that arrives after authentication, is ignored, so a
            // repeated acceptance never starts a second token or access exchange.
            if (msg.ChallengeAccepted && !isAuthenticated)
            {
                if (!"".Equals(SecurityToken))
                {
                    SendAccessRequest();
                }
                else
                {
                    ChangeStatus(NncStatus.WaitForTokenResponse);
                    NnmTokenRequest tokenReq = new NnmTokenRequest();
                    tokenReq.Username = Username;
                    tokenReq.Password = Password;
                    connection.Send(tokenReq);
                }


            }
        }

        private void SendAccessRequest()
        {

            // The status is set first, so it reflects the outstanding access request.
            ChangeStatus(NncStatus.WaitForAccessResponse);
            NnmAccessRequest access = new NnmAccessRequest();
            access.Token = SecurityToken;
            connection.Send(access);
        }

        private void HandleNnmTokenResponse(NnmTokenResponse tr)
        {
            //Don't ask for access if during token expiration renewal
            if (!isTokenRenewal)
            {
                // On a first connection, an issued token counts as authenticated and goes straight
                // to Connected. After Reconnect, the new token is sent back in an access request,
                // and HandleNnmAccessResponse decides.
                if (tr.TokenIssued)
                {
                    NmVersion = tr.NetworkManagerVersion;
                    SecurityToken = tr.Token;
                    if (!isReconnect)
                    {
                        isAuthenticated = true;
                        ChangeStatus(NncStatus.Connected);
                    }
                    else
                    {
                        //test after token is issued.  Don't update lastknownconfig, ntiinfo whith new token but
                        //can deteminte isAuth with it w/o requiring config to be set already.
                        SendAccessRequest();
                    }
                }
                else
                {
                    // Unauthorized is set before Disconnect, so the Disconnected request inside
                    // Disconnect is filtered and Unauthorized stays visible.
                    ChangeStatus(NncStatus.Unauthorized);
                    Disconnect();   //This shouldn't be in its own thread since we don't do another authenticate
                }
            }
        }

        private void HandleNnmAccessResponse(NnmAccessResponse msg)
        {
            // A refusal ends as Unauthorized with the transport closed. A grant sets
            // isAuthenticated and Connected.
            if (!msg.AuthorizedConnection)
            {
                ChangeStatus(NncStatus.Unauthorized);
                Disconnect();
            }
            else
            {
                isAuthenticated = true;
                ChangeStatus(NncStatus.Connected);
            }
        }

        public bool Disconnect()
        {
            // Returns the transport's own result. The status moves to Disconnected only when that
            // result is true or there is no connection. isAuthenticated is cleared in every case,
            // even after an exception, which is only logged to the console.
            bool bSuccess = false;
            try
            {
                if (connection != null)
                {
                    bSuccess = connection.Disconnect();
                    if (bSuccess)
                    {
                        ChangeStatus(NncStatus.Disconnected);
                        connectionStartTime = DateTime.MinValue;
                    }
                }
                else  //reset to disconnected even if had no connection
                {
                    ChangeStatus(NncStatus.Disconnected);
                    connectionStartTime = DateTime.MinValue;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("disconnect - ex : " + e.ToString());
            }

            isAuthenticated = false;
            return bSuccess;
        }

        //
        // For retrying to the same site
        //
        public bool DoRetry()
        {
            // Unlike Reconnect, this keeps the counters, caches and token. For example, three
            // retries after one Connect give an attemptCount of 4, and firstConnectionAttempt
            // stays at the first try.
            bool bConnecting = false;
            bConnecting = Connect();
            return bConnecting;
        }

        public bool DoInitialDownloads()
        {
            bool bSuccess = false;
            try
            {
                // The configuration must succeed before info is requested, and both before role
                // and alerts; only those first two decide the result. Exceptions are swallowed,
                // and isDownloadsAttempted and InitialDownloadsAttempted follow on every path.
                if (UpdateConfiguration() && UpdateMelderiaInfo())
                {
                    bSuccess = true;
                    UpdateUserRole();
                    UpdateAlertsAlarms();
                }
            }
            catch (Exception)
            {

            }
            isDownloadsAttempted = true;
            if (InitialDownloadsAttempted != null)
            {
                InitialDownloadsAttempted(this, EventArgs.Empty);
            }

            return bSuccess;
        }

        public bool UpdateConfiguration()
        {
            bool bSuccess = false;

            // Called before the handshake finishes, this returns false without sending anything.
            if (IsAuthenticated)
            {
                NnmTrans trans = new NnmTrans(connection);
                // Sets a timeout of 5000 in NnmTrans's own units; the info, role and alerts
                // requests keep the transaction's default.
                trans.SetTimeout(5000);
                NnmGetConfig cfgReq = new NnmGetConfig();
                MelderiaNetMsg msg = trans.SendWait(cfgReq);
                NnmConfigReturn cfgResp = msg as NnmConfigReturn;
                // Any reply that is not a configuration, including no reply, returns false and
                // leaves the previous configuration cached.
                if (cfgResp != null)
                {
                    MemoryStream cfgStream = new MemoryStream(cfgResp.config);

                    bool tookLock = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownConfiguration, ref tookLock);
                        // Parsing happens while the lock is held, so readers of
                        // LastKnownConfiguration wait until it finishes. A parse exception
                        // propagates and leaves the old value in place.
                        lastKnownConfiguration = new MelderiaConfig(cfgStream);
                    }
                    finally
                    {
                        if (tookLock)
                        {
                            Monitor.Exit(lockLastKnownConfiguration);
                        }
                    }
                    bSuccess = true;
                }
            }

            return bSuccess;
        }

        public bool UpdateMelderiaInfo()
        {
            bool bSuccess = false;

            if (IsAuthenticated)
            {
                NnmTrans trans = new NnmTrans(connection);
                NnmMelderiaInfoReq infoReq = new NnmMelderiaInfoReq();

                MelderiaNetMsg msg = trans.SendWait(infoReq);
                NnmMelderiaInfoResp infoResp = msg as NnmMelderiaInfoResp;

                if (infoResp != null)
                {
                    bool tookLock = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownMelderiaInfo, ref tookLock);
                        // The reply object itself becomes the cache that the version-based feature
                        // checks read.
                        lastKnownMelderiaInfo = infoResp;
                    }
                    finally
                    {
                        if (tookLock)
                        {
                            Monitor.Exit(lockLastKnownMelderiaInfo);
                        }
                    }
                    bSuccess = true;
                }
            }

            return bSuccess;
        }

        public bool UpdateUserRole()
        {
            bool bSuccess = false;

            if (IsAuthenticated)
            {
                NnmTrans trans = new NnmTrans(connection);
                NnmSignedUserRoleReq signedRoleReq = new NnmMessaging.auth.NnmSignedUserRoleReq();
                signedRoleReq.userName = Username;
                MelderiaNetMsg msg = trans.SendWait(signedRoleReq);

                if (msg != null)
                {
                    NnmSignedUserRoleResp signedRoleResp = msg as NnmMessaging.auth.NnmSignedUserRoleResp;
                    
                    // A reply of another type keeps the previous role, which is MONITOR after a
                    // reset.
                    if (signedRoleResp != null)
                    {
                        bool tookLock = false;
                        try
                        {
                            Monitor.Enter(lockLastKnownUserRole, ref tookLock);
                            lastKnownUserRole = signedRoleResp.AccessUserRole;
                        }
                        finally
                        {
                            if (tookLock)
                            {
                                Monitor.Exit(lockLastKnownUserRole);
                            }
                        }
                        bSuccess = true; 
                    }
                }
            }

            return bSuccess;
        }

        public bool UpdateAlertsAlarms()
        {
            bool bSuccess = false;

            // Needs authentication, a cached configuration and info, no out-of-network flag, and a
            // remote version new enough for alerts. Otherwise the caches are emptied.
            if (IsAuthenticatedAndConfigured && IsSupportsAlertsAlarms)
            {
                NnmTrans trans = new NnmTrans(connection);
                NnmAlertsAlarmsRequest reqAltAlm = new NnmMessaging.AlertsAlarms.NnmAlertsAlarmsRequest();
                NnmAlertsAlarmsResponse respAltAlm = trans.SendWait(reqAltAlm) as NnmAlertsAlarmsResponse;

                if (respAltAlm != null)
                {
                    bool tookLock = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownControllerAlerts, ref tookLock);
                        lastKnownControllerAlerts = respAltAlm.ControllerFaults;
                        lastKnownRepeaterAlarms = respAltAlm.RepeaterAlarms;
                    }
                    finally
                    {
                        if (tookLock)
                        {
                            Monitor.Exit(lockLastKnownControllerAlerts);
                        }
                    }
                    bSuccess = true;
                }
                else
                {
                    // A missing or wrongly typed reply clears the caches rather than keeping older
                    // alerts.
                    bool tookLock = false;
                    try
                    {
                        Monitor.Enter(lockLastKnownControllerAlerts, ref tookLock);
                        lastKnownControllerAlerts = null;
                        lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
                    }
                    finally
                    {
                        if (tookLock)
                        {
                            Monitor.Exit(lockLastKnownControllerAlerts);
                        }
                    }
                }
            }
            else
            {
                bool tookLock = false;
                try
                {
                    Monitor.Enter(lockLastKnownControllerAlerts, ref tookLock);
                    lastKnownControllerAlerts = null;
                    lastKnownRepeaterAlarms = new List<MelderiaRepeaterAlarm>();
                }
                finally
                {
                    if (tookLock)
                    {
                        Monitor.Exit(lockLastKnownControllerAlerts);
                    }
                }
            }

            // Raised whether or not the request succeeded, so listeners also refresh after the
            // caches are cleared.
            if (AlertsAlarmsUpdated != null)
            {
                AlertsAlarmsUpdated(this, EventArgs.Empty);
            }

            return bSuccess;
        }

        public bool UpdateToken()
        {
            bool bSuccess = false;

            try
            {
                // The flag is set before sending, so the receive handler leaves the token reply to
                // this transaction. The result is true whenever a reply came back, even a refusal.
                isTokenRenewal = true;
                NnmTrans trans = new NnmTrans(connection);
                NnmTokenRequest tokenReq = new NnmTokenRequest();
                tokenReq.Username = Username;
                tokenReq.Password = Password;
                NnmTokenResponse tokenResp = trans.SendWait(tokenReq) as NnmTokenResponse;

                if (tokenResp != null)
                {
                    if (tokenResp.TokenIssued)
                    {
                        NmVersion = tokenResp.NetworkManagerVersion;
                        SecurityToken = tokenResp.Token;
                        isAuthenticated = true;
                        // From Connected this is no change and raises no event; it restores
                        // Connected only if the status had moved.
                        ChangeStatus(NncStatus.Connected);
                    }
                    else
                    {
                        // A refused renewal ends as Unauthorized with the transport closed, the
                        // same as a refused first token.
                        ChangeStatus(NncStatus.Unauthorized);
                        Disconnect();   //This shouldn't be in its own thread since we don't do another authenticate
                    }
                }
                isTokenRenewal = false;

                bSuccess = tokenResp != null;
            }
            catch (Exception e)
            {
                isTokenRenewal = false;
                Console.WriteLine("UpdateToken()-exception : " + e.ToString());
            }

            return bSuccess;
        }

        

        public bool IsSupport11Features
        {
            get
            {
                bool bResult = false;
                // Reads through the locked getter. Like the three checks below, it is false until
                // info is cached, and each check compares against its own version threshold.
                NnmMelderiaInfoResp niNfo = LastKnownMelderiaInfo;
                if (niNfo != null && niNfo.GetMelderiaVersionLong >= 1103806595072L)
                {
                    bResult = true;
                }
                return bResult;
            }
        }

        public bool IsSupportRedundantController
        {
            get
            {
                bool bResult = false;
                if (lastKnownMelderiaInfo != null && lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1103890743400L)
                {
                    bResult = true;
                }
                return bResult;
            }
        }

        public bool IsSupport12Features
        {
            get
            {
                bool bResult = false;
                if (lastKnownMelderiaInfo != null && lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1108101562368L)
                {
                    bResult = true;
                }
                return bResult;
            }
        }

        public bool IsSupport13Features
        {
            get
            {
                bool bResult = false;
                if (lastKnownMelderiaInfo != null && lastKnownMelderiaInfo.GetMelderiaVersionLong >= 1112396529664L)
                {
                    bResult = true;
                }
                return bResult;
            }
        }

        public bool IsAuthenticatedAndConfigured
        {
            get
            {
                // All four must hold. For example, an authenticated connection whose downloads
                // failed, or one flagged out of network, reports false, and UpdateAlertsAlarms
                // then clears its alerts.
                bool bResult = false;

                if (IsAuthenticated		//set when recieve token issued or access granted
                    && lastKnownConfiguration != null
                    && lastKnownMelderiaInfo != null
					&& !isOutOfNetwork)
                {
                    bResult = true;
                }


                return bResult;
            }
        }

        public MelderiaConnection Con
        {
            get
            {
                // Null until the first Connect with a non-null Args builds a connection; it is
                // kept across Reconnect.
                return connection;
            }
        }
    }
}

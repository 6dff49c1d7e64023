/*
 * Runs the main MDI window that connects to a site over TCP or serial, authenticates the session
 * and opens one child window per configuration task. A connection is made from the Connect menu or
 * from command-line arguments; SetupConnection hooks con_NnmReceived and con_NnmConnectionLoss,
 * then sends a challenge-connect message. The site's challenge request is answered with an
 * encrypted code, and an accepted challenge leads either to a token-based access request or to the
 * interactive login loop. Once authorized, DisplaySiteDetails reads the site configuration and
 * info, fills the status bar and enables the menus. Each child form disables its menu item and
 * adds a taskbar-style button while open, and its FormClosed handler undoes both. Disconnect,
 * called on loss, reboot, firmware upgrade or user request, unhooks the connection, closes every
 * child and resets menus and labels.
 */
using SollaTra;
using SollaTra.Connect;
using SollaTra.EventLogViewer;
using SollaTra.Firmware;
using SollaTra.MultiSite;
using SollaTra.Reboot;
using SollaTra.SiteStatus;
using SollaTra.Toolstrips;
using SollaTra.UserReg;
using NnmMessaging;
using NnmMessaging.auth;
using NnmMessaging.Connections;
using NnmMessaging.Encryption;
using static NnmMessaging.Translator;
using UserRole = NnmMessaging.UserRole;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using XrtConfigurationTool.Backup;
using XrtConfigurationTool.Config;
using XrtConfigForm = SollaTra.Config.MelderiaConfigForm;
using NnmMessaging.Util;


namespace XrtConfigurationTool
{
    public partial class Main : Form, IMainFrm
    {
        /// <summary>
        /// Assembly version of the running executable; its four parts are concatenated into
        /// VERSION.
        /// </summary>
        private static Version ver = Assembly.GetExecutingAssembly().GetName().Version;

        //version type "D" : developmment, "B" : Beta, "R" : Release Candidate
        public static string MENU_OPEN_TEXT = Lang.Get("@Main_KEY_1"); //static text so mutable in translate
        public static string VERSION_TYPE = "R"; //static text so mutable in translate
        /// <summary>
        /// Filled from the info response in DisplaySiteDetails; it stays 0 until a site has
        /// answered that request.
        /// </summary>
        public static int AdccMaxTalkpaths = 0;

        public string VERSION = VERSION_TYPE + ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
        /// <summary>
        /// Stores the current user's "My Documents" path, which should be the path used to store 
        /// the user accessible files for this program.
        /// </summary>
        public static string myPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\XRT 9000 Configuration Tool";

        /// <summary>
        /// Stores the parent directory of the common application data path of this program.
        /// </summary>
        public static string appPath = Path.GetDirectoryName(Application.CommonAppDataPath);

        //Directory used for unencrypted temp files
        public static string appDataPath = System.Environment.GetFolderPath(
            Environment.SpecialFolder.ApplicationData) + @"\NetworkManager\"; //same directory as Coverage Manager configuration tool
        /// <summary>
        /// Temporary folder under appDataPath; removeTempFiles deletes it recursively when the form
        /// closes, and the event viewer receives it as its working location.
        /// </summary>
        public static string appDataTempPath = appDataPath + @"\Temp\";

        private static string helpFileLocation = @"\Help Files\Help.html";

        /// <summary>
        /// Text files in the common application data folder holding the socket dialog's host and
        /// port autocomplete entries, one per line; LoadRecentIpsAndPorts reads them before the
        /// dialog opens and SaveRecentIpsAndPorts rewrites them after a successful connection.
        /// </summary>
        private string pathToRecentIp = appPath + "\\Ip.txt";
        private string pathToRecentPort = appPath + "\\Port.txt";

        /// <summary>
        /// Stores security token if user is signed in via command line argument.
        /// </summary>
        private string SecurityToken = "";

        /// <summary>
        /// Default username if user is signed in via command line arguments.
        /// </summary>
        public string Username = "admin";

        /// <summary>
        /// Stores the XRT firmware version gathered from the GETCONFIG message.
        /// </summary>
        public static ulong XRT_VERSION = 0;
        /// <summary>
        /// Stores the title in a global variable so that it can be changed when needed (e.g., when a connection is made).
        /// </summary>
        public string DefaultTitle = "GARLEVIK™ Connect Plus XRT 9000 Configuration Tool";

        /// <summary>
        /// Specifies the version type of the XRT 
        /// </summary>
        private string MelderiaVersionType = "";
        /// <summary>
        /// Enum for reporting the MELDERIA's version type 
        /// </summary>
        private enum Tvt { A, B, C, D, R };      // Alpha, Beta, Controlled, Development, Release

        /// <summary>
        /// Role handed to the multi-site form and the event viewer; the constructor also publishes
        /// its name through the static Userrole field.
        /// </summary>
        private UserRole.UserRolesEnum defaultUserRole = UserRole.UserRolesEnum.ADMIN;

        /// <summary>
        /// defaultUserRole by name, where the older SollaTra windows read the role.
        /// </summary>
        public static string Userrole;

        /// <summary>
        /// Stores the type of network connection that has been made.
        /// </summary>
        MelderiaConnection con = null;
        /// <summary>
        /// Starts with only the command-line username set; replaced by the login dialog's
        /// credentials on each attempt and by the new credentials after a successful password
        /// change, then handed to FrmChangePassword.
        /// </summary>
        EchoConnectorLoginCredentials loginCredentials = new EchoConnectorLoginCredentials();

        /// <summary>
        /// Pointers to User Registration objects.
        /// </summary>
        private ToolStripTextBox childSearchBoxUR;
        /// <summary>
        /// The multi-site form's search box, kept so its TextChanged and KeyPress handlers can be
        /// wired when that form opens.
        /// </summary>
        private ToolStripTextBox childSearchBoxMS;
        /// <summary>
        /// Open user registration form, or null; CloseAllForms clears it when the form is
        /// force-closed, and childSearchBoxUR_TextChanged only searches while it is set.
        /// </summary>
        private UserRegForm ur = null;
        /// <summary>
        /// Open multi-site form, or null; childSearchBoxMS_TextChanged only searches while it is
        /// set.
        /// </summary>
        private MelderiaMultiSiteConfigForm ms = null;
        /// <summary>
        /// List controls that receive focus when Enter is pressed in the matching search box.
        /// </summary>
        private DataGridView childListUsersUR = null;
        private ListView childListUsersMS = null;

        /// <summary>
        /// Static so every instance and the IMainFrm LocalIpAddress property share it; set when a
        /// socket connection succeeds and the host is a literal IP address.
        /// </summary>
        public static IPAddress localIpAddress = null;

        /// <summary>
        /// True once the site has accepted a login or a security token; it blocks a second login
        /// loop on later challenge responses and is cleared by Disconnect.
        /// </summary>
        private Boolean AuthorizedConnection = false;

        /// <summary>
        /// One message factory shared by every serial and socket connection this window creates.
        /// </summary>
        private XrtNetMsgFactory xrtNetMsgFactory = new XrtNetMsgFactory();

        /// <summary>
        /// The auto-connect flags are set only when the constructor parsed complete command-line
        /// connection arguments; they also make disconnect, connection loss and firmware upgrade
        /// close the whole window.
        /// </summary>
        private bool autoConnectSocket = false;
        private MelderiaSocketConnectionArgs sockArgs;
        private bool autoConnectSerial = false;
        private MelderiaSerialConnectionArgs serialArgs;
        /// <summary>
        /// Passed to the configuration form so it can show its advanced tab; set from the
        /// command-line flag in either argument form.
        /// </summary>
        private bool DisplayAdvancedTab = false;

        /// <summary>
        /// Set when the login loop starts so an accepted challenge response does not open a second
        /// login dialog; cleared by Disconnect and before each manual socket dialog.
        /// </summary>
        private bool LoginFormCurrentlyDisplayed = false;

        /// <summary>
        /// Stores the last received XRT configuration data. Received with every NnmNetMsg_ConfigReturn_v2.
        /// </summary>
        private MelderiaConfig lastKnownConfig = null;

        /// <summary>
        /// Parses the command line and prepares the window; with six or more arguments it either
        /// arms an auto-connect or closes the window before it is shown.
        /// </summary>
        public Main(String[] args)
        {
            // Must run first: CustomizeToolStrips, the MdiChildActivate hook and the title all
            // touch controls created here.
            InitializeComponent();

            // Set flag to identify this application is an XRT Config Tool.
            NnmMessaging.Util.XrtIdentifier.Instance.IsXrtApplication = true;
            // Publishes the role name through the static field.
            Userrole = defaultUserRole.ToString();

            CustomizeToolStrips();
            // Fills the primary screen's working area, so the window opens sized to the desktop
            // minus the taskbar.
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            // Each activation of an MDI child re-merges its tool strip into toolStrip1.
            this.MdiChildActivate += new EventHandler(Main_MdiChildActivate);

            // Full form expects at least six arguments: 0 security token, 1 username, 2 connection
            // type, 3 host or serial port name, 4 TCP port or baud rate, 5 modem flag used only
            // for serial, and optionally 7 the advanced-tab flag. Index 7 is read only when more
            // than seven arguments exist, so six or seven arguments skip that check.
            if (args.Length > 5)
            {
                //check if advanced tab enabled
                if (args.Length > 7 && args[7].ToUpper() == "-ENABLEADVANCEDCONFIGTAB")
                {
                    DisplayAdvancedTab = true;
                }
                // The token replaces the interactive login: HandleNnmChallengeResponse sends it in
                // an access request when it is non-empty.
                SecurityToken = args[0];
                Username = args[1];
                loginCredentials.Username = Username;
                // Username is formatted into the title before the version text is appended below.
                DefaultTitle += string.Format(Lang.Get("@Main_KEY_2"), Username);

                // Connection type selects which argument group is parsed; only "0" and "1" can set
                // an auto-connect flag, any other value shows an error and leads to the close
                // below.
                switch (args[2])
                {
                    case "0": //0 = Socket
                        sockArgs = new MelderiaSocketConnectionArgs();
                        sockArgs.Host = args[3];
                        int sockPort = 0;
                        // A non-numeric port shows an error and leaves autoConnectSocket false, so
                        // the form closes below.
                        if (int.TryParse(args[4], out sockPort))
                        {
                            sockArgs.Port = sockPort;
                            autoConnectSocket = true;
                        }
                        else
                        {
                            MessageBox.Show(Lang.Get("@Main_KEY_3"));
                        }
                        break;
                    case "1": //1 = Serial
                        Boolean serialError = false;
                        serialArgs = new MelderiaSerialConnectionArgs();
                        serialArgs.PortName = args[3];
                        // Baud rate and modem flag are parsed straight into the argument object's
                        // fields; either failure marks the whole serial group invalid, e.g. "9600"
                        // and "yes" fails because "yes" is not a Boolean literal.
                        if (!int.TryParse(args[4], out serialArgs.BaudRate))
                        {
                            serialError = true;
                        }
                        if (!Boolean.TryParse(args[5], out serialArgs.EnableModem))
                        {
                            serialError = true;
                        }
                        
                        if (serialError)
                        {
                            MessageBox.Show(Lang.Get("@Main_KEY_4"));
                        }
                        else
                        {
                            autoConnectSerial = true;
                        }
                        break;

                    default:

                        MessageBox.Show(Lang.Get("@Main_KEY_5"));
                        break;
                }

                // Every parse failure ends here with both flags false, so the window is closed
                // before any connection attempt.
                if (!autoConnectSerial && !autoConnectSocket)
                {
                    // Before the window is shown, Close disposes it: Program then doesn't run it.
                    Close();
                    return;
                }

            }
            else if (args.Length > 0 && args[0].ToUpper() == "-ENABLEADVANCEDCONFIGTAB")
            {
                DisplayAdvancedTab = true;
            }

            // Version text is appended last, after any username text added above, and the result
            // becomes the window title; connection-loss handling resets Text back to this value.
            DefaultTitle += string.Format(Lang.Get("@Main_KEY_6"), VERSION);
            Text = DefaultTitle;

        }

        /// <summary>
        /// Customizes the toolstrips that are inherited from the main configuration window. Fixes the 
        /// overflow menu option is these toolstrips are in MDI windows.
        /// </summary>
        private void CustomizeToolStrips()
        {
            // Lets menu and status items spill into an overflow button, with padding added on its
            // right side, and draws the menu strip with a custom renderer.
            menuStrip1.CanOverflow = true;
            menuStrip1.OverflowButton.Padding = new Padding(0, 0, 15, 0);
            menuStrip1.Renderer = new CustomTsProfessionalRenderer();
            statusStrip1.CanOverflow = true;
            statusStrip1.OverflowButton.Padding = new Padding(0, 0, 30, 0);
            // Designer placeholder text is cleared so the site labels stay empty until
            // DisplaySiteDetails fills them after authentication; Disconnect empties them again.
            tssNumberOfReboots.Text = "";
            tssSiteNumber.Text = "";
            tssSiteVersion.Text = "";

            // Right alignment pins reboot count and site version to the status strip's right edge.
            tssNumberOfReboots.Alignment = ToolStripItemAlignment.Right;
            tssSiteVersion.Alignment = ToolStripItemAlignment.Right;
        }

        #region GUI configuration methods, save recent IP methods

        #region Form and Connection Loading/Closing Methods
        private void Main_Load(object sender, EventArgs e)
        {
            // Runs before any auto-connect, so the form is translated before connection status
            // text is written.
            Lang.Translate(this);

            //This will attempt an auto connection if we had one based on the command line arguments
            if (autoConnectSocket == true)
            {
                // The constructor sets at most one of the two flags, so only one auto-connect can
                // start here.
                AutoConnectSocket();
            }
            else if(autoConnectSerial == true)
            {
                AutoConnectSerial();
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A connection object exists only after a connect attempt; Disconnect unhooks it and
            // closes the children, and temp files are removed either way.
            if (con != null)
            {
                Disconnect();
            }
            removeTempFiles();
        }

        /// <summary>
        /// Removes any temporary file in the application data path.
        /// </summary>
        private void removeTempFiles()
        {
            // Any exception from the delete is swallowed, so closing the window never fails on
            // leftover temp files.
            try
            {
                if (Directory.Exists(appDataTempPath))
                {
                    Directory.Delete(appDataTempPath, true); //can't use File.IO for this because the directory has no extension
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region Event Handler Methods

        /// <summary>
        /// Raised by the connection for every incoming message; only the four handshake opcodes are
        /// handled here and every other opcode is ignored by this window.
        /// </summary>
        private void con_NnmReceived(object sender, MelderiaNetMsg msg)
        {
            switch (msg.OpCode)
            {
                case NnmOpCodes.NNM_OP_PING:
                    HandleNnmPing((NnmPing)msg);
                    break;
                case NnmOpCodes.NNM_OP_CHALLENGE_REQUEST:
                    HandleNnmChallengeRequest((NnmChallengeRequest)msg);
                    break;
                case NnmOpCodes.NNM_OP_CHALLENGE_RESPONSE:
                    HandleNnmChallengeResponse((NnmChallengeResponse)msg);
                    break;
                case NnmOpCodes.NNM_OP_ACCESS_RESPONSE://we need to process some responses prior to actually authenticating the connection. 
                    HandleNnmAccessResponse((NnmAccessResponse)msg);
                    break;
                default:
                    break;
            }

        }

        #endregion

        #region xrt security

        /// <summary>
        /// When connecting to XRT via command line with security token, this method is used to send the NnmAccessRequest 
        /// to the XRT for authentication with the security token.
        /// </summary>
        private void SendAccessRequest()
        {
            // Sent without waiting; the site's answer arrives later as an NnmAccessResponse
            // through con_NnmReceived and is handled by HandleNnmAccessResponse.
            NnmTrans trans = new NnmTrans(con);
            NnmAccessRequest accessRequest = new NnmAccessRequest();
            accessRequest.Token = SecurityToken;
            trans.Send(accessRequest);
        }

        /// <summary>
        /// Handles an XRT command line connectivity
        /// Mainly used for pinging and keeping our connection alive
        /// </summary>
        /// <param name="msg"></param>
        private void HandleNnmPing(NnmPing msg)
        {
            // The pong copies the ping's message id as a clone so the reply carries the same id
            // bytes without sharing the array with the incoming message.
            NnmPong resp = new NnmPong(msg);
            resp.MessageId.val = (byte[])msg.MessageId.val.Clone(); //should always mimic the messageID
            // Each answered ping also resets the connection's timeout; with no connection object
            // the ping is dropped.
            if (con != null)
            {
                con.Send(resp);
                con.BumpTimeout();
            }
        }

        /// <summary>
        /// Responsible for responding to the site's challenge request.
        /// The answer is the encoded challenge code. Future messages from the site should be encoded until he receives the 
        /// NnmChallengeResponse indicating the challenge has been accepted.
        /// </summary>
        /// <param name="msg"></param>
        private void HandleNnmChallengeRequest(NnmChallengeRequest msg)
        {
            // The challenge bytes are encrypted with a Tea instance and returned in an
            // NnmChallengeAnswer; the site then reports acceptance through NnmChallengeResponse.
            byte[] challengeCode = msg.ChallengeCode;
            NnmChallengeAnswer response = new NnmChallengeAnswer();
            Tea tea = new Tea();
            response.EncryptedChallengeCode = tea.Encrypt(challengeCode);
            con.Send(response);
        }

        /// <summary>
        /// If the challenge response is accepted and command line connectivity exists send the login request.
        /// </summary>
        /// <param name="msg"></param>
        private void HandleNnmChallengeResponse(NnmChallengeResponse msg)
        {
            // All three conditions must hold: the challenge was accepted, no login or token has
            // succeeded yet, and no login loop is already running, so repeated accepted responses
            // cannot start parallel logins.
            if (msg.ChallengeAccepted == true && AuthorizedConnection == false && LoginFormCurrentlyDisplayed == false)
            {
                // A security token from the command line stands for the login: the site answers
                // it with NnmAccessResponse.
                if (SecurityToken != "")
                {
                    SendAccessRequest();
                }
                else
                {
                    SendLoginRequest();
                }
            }
        }

        /// <summary>
        /// Sends the login request to the change the privilege level of the connection to admin.
        /// If the login is valid the connection is set to admin.
        /// </summary>
        private void SendLoginRequest()
        {
            // Off the UI thread it requeues itself with BeginInvoke and returns, so the dialogs
            // below are always shown on the UI thread.
            if (!InvokeRequired)
            {
                // Marked before the first dialog so accepted challenge responses arriving during
                // the loop are ignored.
                LoginFormCurrentlyDisplayed = true;

                //we have 3 chances to enter the password.
                bool loginSuccess = false;
                // Only invalid username or password replies count toward the limit of three.
                // Cancelling the dialog ends the loop; a null credentials object or a failed send
                // shows the dialog again without counting. Trace: first invalid gives 1 and a
                // retry prompt, second gives 2 and a prompt, third gives 3 and the final message.
                int loginAttempts = 0;
                while (loginAttempts < 3)
                {
                    //loginFrm will attempt to authenticate the connection with the provided username and password.
                    Login loginFrm = new Login();
                    DialogResult result = loginFrm.ShowDialog(this);
                    if (result == DialogResult.OK)//means login was clicked.
                    {
                        loginCredentials = loginFrm.userArgs;
                        if (loginCredentials != null)
                        {
                            NnmTrans trans = new NnmTrans(con);

                            //send the request, just make sure it is supported
                            NnmLoginRequest req = new NnmLoginRequest();
                            req.LoginCredentials = loginCredentials;
                            // Leave as wait even though switching to join connections... we have no way of knowing here whether the user credentials
                            // are going to be accepted or not so we need to wait for a response.  If we do not get it because the SendJoinConnection method
                            // is asynchronous then we cannot be assured the connection was denied.
                            NnmLoginResponse resp = trans.SendWait(req) as NnmLoginResponse;
                            if (resp != null)
                            {
                                // Success opens a modal progress form; its FormClosed handler
                                // calls DisplaySiteDetails, so site details load only after that
                                // form closes.
                                if (resp.Response == NnmLoginResponse.NnmLoginResponseTypes.RESP_OK_SUCCESS && AuthorizedConnection == false)
                                {
                                    AuthorizedConnection = true;
                                    FrmLoginProgress progressFrm = new FrmLoginProgress();
                                    progressFrm.FormClosed += new FormClosedEventHandler(progressFrm_FormClosed);
                                    progressFrm.ShowDialog(this); //close communications only after this form opens.
                                    loginSuccess = true;
                                    break;
                                }
                                // Any other response code neither counts as an attempt nor leaves
                                // the loop, so the login dialog is shown again.
                                if (resp.Response == NnmLoginResponse.NnmLoginResponseTypes.RESP_INVALID_USERNAME_PASSWORD && AuthorizedConnection == false)
                                {
                                    loginAttempts++; //used to limit number of attempts to 3

                                    if (loginAttempts < 3)
                                    {
                                        // Yes continues with another attempt; No or Cancel leaves
                                        // the loop and leads to Disconnect.
                                        result = MessageBox.Show(this, Lang.Get("@Main_KEY_7"), Lang.Get("@Main_KEY_8"),
                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);

                                        //If yes was selected, continue with loop for another attempt.
                                        //Otherwise break out of loop and exit.
                                        if (result != DialogResult.Yes)
                                        {
                                            break;
                                        }
                                    }
                                    else //Out of retry options, display message then just break out of loop to end after 3 attempts
                                    {
                                        result = MessageBox.Show(this, Lang.Get("@Main_KEY_9"), Lang.Get("@Main_KEY_10"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        break;
                                    }

                                }
                            }
                            else //could not send the request!
                            {
                                // Yes retries with a new dialog without counting an attempt;
                                // anything else leaves the loop.
                                result = MessageBox.Show(this, Lang.Get("@Main_KEY_11"), Lang.Get("@Main_KEY_12"),
                                     MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                                if (result != DialogResult.Yes)
                                {
                                    break;
                                }
                            }

                        }
                    }
                    else
                    {
                        break;
                    }

                }

                //If the login wasn't successful, disconnect after 3rd failed attempt.
                if (!loginSuccess)
                {
                    // Every exit without success, including a cancelled dialog, drops the
                    // connection.
                    Disconnect();
                }
            }
            else
            {
                BeginInvoke(new MethodInvoker(this.SendLoginRequest));
            }
        }

        /// <summary>
        /// This method is called once the progress window has closed.
        /// It will remove the FormClosed event from progressFrm and 
        /// call DisplaySiteDetails.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches itself so the progress form holds no handler reference, then loads the site
            // details.
            Form progressFrm = (Form)sender;
            progressFrm.FormClosed -= new FormClosedEventHandler(progressFrm_FormClosed);
            DisplaySiteDetails();
        }


        /// <summary>
        /// Closes the form if the connection was not authorized, otherwise displays the site details.
        /// </summary>
        /// <param name="msg"></param>
        private void HandleNnmAccessResponse(NnmAccessResponse msg)
        {
            // A rejected token shows a message and closes the whole window, since the command-line
            // session has no interactive login.
            if (msg.AuthorizedConnection == false)
            {
                MessageBox.Show(Lang.Get("@Main_KEY_13"), Lang.Get("@Main_KEY_14"));
                CloseForm();
            }
            else
            {
                // On acceptance the details load starts on a new thread; DisplaySiteDetails
                // immediately marshals itself back to the UI thread with BeginInvoke.
                Thread t = new Thread(new ThreadStart(DisplaySiteDetails));
                t.Start();
            }

            // Stored after the branch so a later accepted challenge response does not start a
            // login.
            AuthorizedConnection = msg.AuthorizedConnection;

        }
        #endregion
        /// <summary>
        /// Gets the site details from the XRT. Displays Site # and the site version.
        /// </summary>
        private void DisplaySiteDetails()
        {
            // Called from the progress form's close handler and from a worker thread; off the UI
            // thread it requeues itself and returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(DisplaySiteDetails));
                return;
            }

            // Clears the wait cursor set by SetupConnection once the session is authorized.
            Cursor = Cursors.Default;

            bool offsetCheck = false;
            // Repeats the configuration request until a reply arrives or the user cancels the
            // retry prompt.
            while (offsetCheck == false)
            {
                NnmTrans trans = new NnmTrans(con);
                NnmGetConfig reqGet = new NnmGetConfig();


                NnmConfigReturn resp = trans.SendWait(reqGet) as NnmConfigReturn;
                if (resp != null)
                {
                    offsetCheck = true;
                    // The configuration bytes are parsed into a MelderiaConfig and kept as
                    // lastKnownConfig, which several child forms receive when they are opened.
                    MemoryStream ms = new MemoryStream(resp.config);

                    lastKnownConfig = new MelderiaConfig(ms);

                    // Only configurations whose Version is below this constant are accepted;
                    // anything at or above it shows a message and disconnects.
                    if (lastKnownConfig.Version < 0x10400000000UL)
                    {
                        XRT_VERSION = lastKnownConfig.Version;
                        tssSiteNumber.Text = String.Format(Lang.Get("@Main_KEY_15"), lastKnownConfig.LOCAL_SITE_ID.ToString());

                        // A fresh transaction carries the info request; a null or other reply
                        // leaves the status labels empty and the menus disabled, but the loop
                        // still ends because a configuration was received.
                        trans = new NnmTrans(con);
                        NnmXrtInfoReq req = new NnmXrtInfoReq();

                        NnmXrtInfoResp xrtInfoResp = trans.SendWait(req) as NnmXrtInfoResp;
                        if (xrtInfoResp != null)
                        {
                            // Maps the reported number onto the enum by position: 0 gives "A", 1
                            // "B", 2 "C", 3 "D", 4 "R"; any other value leaves the type empty.
                            switch (xrtInfoResp.MelderiaVersionTyepNum)
                            {
                                case (int)Tvt.A:
                                    MelderiaVersionType = Tvt.A.ToString();
                                    break;
                                case (int)Tvt.B:
                                    MelderiaVersionType = Tvt.B.ToString();
                                    break;
                                case (int)Tvt.C:
                                    MelderiaVersionType = Tvt.C.ToString();
                                    break;
                                case (int)Tvt.D:
                                    MelderiaVersionType = Tvt.D.ToString();
                                    break;
                                case (int)Tvt.R:
                                    MelderiaVersionType = Tvt.R.ToString();
                                    break;
                                default:
                                    MelderiaVersionType = "";
                                    break;
                            }

                            AdccMaxTalkpaths = xrtInfoResp.AdccNoTalkpaths;

                            //Site Reboot # on the bottom right of Configuration Tool
                            tssNumberOfReboots.Text = String.Format(Lang.Get("@Main_KEY_16"),
                                 (0 != xrtInfoResp.MelderiaReboots ? xrtInfoResp.MelderiaReboots.ToString() : Lang.Get("@Main_KEY_17")));

                            // Site Version
                            tssSiteVersion.Text = String.Format(Lang.Get("@Main_KEY_43"), xrtInfoResp.GetMelderiaVersion);


                            // Menus are enabled only after both the configuration and the info
                            // response arrived, so no child form opens before lastKnownConfig is
                            // set.
                            EnableMenus();
                        }

                    }
                    else
                    {
                        MessageBox.Show(this, Lang.Get("@Main_KEY_18"), Lang.Get("@Main_KEY_19"));
                        this.Disconnect();
                    }
                }
                else //could not send the request!
                {
                    // The box offers Retry and Cancel; Retry repeats the loop and Cancel
                    // disconnects and stops.
                    DialogResult result = MessageBox.Show(Lang.Get("@XrtConfigForm_KEY_4"), Lang.Get("@XrtConfigForm_KEY_5"),
                        MessageBoxButtons.RetryCancel);
                    if (result == DialogResult.No || result == DialogResult.Cancel)
                    {
                        Disconnect();
                        break;
                    }
                }
            }
        }

        #endregion

        #region User Registration methods

        #region live search

        private void childSearchBoxUR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) moves focus from the search box into the user list.
            if (e.KeyChar == (char)13)
            {
                childListUsersUR.Focus();
            }
        }

        private void childSearchBoxMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                childListUsersMS.Focus();
            }
        }

        /// <summary>
        /// Filters the open user registration form on every keystroke and returns focus to the
        /// search box.
        /// </summary>
        private void childSearchBoxUR_TextChanged(object sender, EventArgs e)
        {
            if (ur != null)
            {
                ur.LiveSearch(childSearchBoxUR.Text);
                ((ToolStripTextBox)sender).Focus();
            }
        }

        /// <summary>
        /// Same live search for the multi-site form, skipped when that form is not open.
        /// </summary>
        private void childSearchBoxMS_TextChanged(object sender, EventArgs e)
        {
            if (ms != null)
            {
                ms.LiveSearch(childSearchBoxMS.Text);
                ((ToolStripTextBox)sender).Focus();
            }
        }
        #endregion

        #endregion

        #region Control Methods

        /// <summary>
        /// Creates a bottom-panel button that brings its form forward; callers store the returned
        /// button in the form's Tag, and each FormClosed handler removes it again.
        /// </summary>
        public Button AddWindowButton(Form f)
        {
            Button but = new Button();
            // Button text goes through Lang.Get, so a form title that is a translation key is
            // shown translated.
            but.Text = Lang.Get(f.Text);
            but.AutoSize = true;
            but.Click += new EventHandler(but_Click);
            but.Tag = f;
            flpWindowButtons.Controls.Add(but);
            return but;
        }

        public void RemoveWindowButton(Button but)
        {
            flpWindowButtons.Controls.Remove(but);
        }

        /// <summary>
        /// Any non-maximized window, including a minimized one, is set to Normal before focus, so
        /// the button always brings the window into view.
        /// </summary>
        void but_Click(object sender, EventArgs e)
        {
            Button but = (Button)sender;
            if (but.Tag != null && but.Tag is Form)
            {
                Form mdi = (Form)but.Tag;
                if (mdi.WindowState != FormWindowState.Maximized)
                {
                    mdi.WindowState = FormWindowState.Normal;
                }
                mdi.Focus();
            }
        }

        /// <summary>
        /// Removes whatever strip was merged before, then merges the newly active child's tool
        /// strip; only multi-site and user registration forms contribute strips.
        /// </summary>
        private void Main_MdiChildActivate(object sender, EventArgs e)
        {
            try
            {
                ToolStripManager.RevertMerge(toolStrip1);
            }
            catch (ArgumentNullException)
            {
                // Mono throws here when no strip is merged yet; .NET does nothing.
            }
            if (((Form)sender).ActiveMdiChild is MelderiaMultiSiteConfigForm)
            {
                ToolStripManager.Merge(((MelderiaMultiSiteConfigForm)((Form)sender).ActiveMdiChild).ChildToolStrip, toolStrip1);
            }

            if (((Form)sender).ActiveMdiChild is UserRegForm)
            {
                ToolStripManager.Merge(((UserRegForm)((Form)sender).ActiveMdiChild).ChildToolStrip, toolStrip1);
            }
        }

        /// <summary>
        /// Returns true unconditionally, so every handler guarded by it always opens its form.
        /// </summary>
        private bool CheckForOpenSettings()
        {
            return true;
        }

        #endregion

        #region Connection methods

        /// <summary>
        /// This method auto connects the tool ot the melderia site over serial
        /// </summary>
        private void AutoConnectSerial()
        {
            // A new serial connection replaces con before the attempt; success shows port and baud
            // rate and starts the handshake, failure only updates the status text.
            con = new MelderiaSerialConnection(xrtNetMsgFactory);
            if (con.Connect(serialArgs))
            {
                tssStatus.Text = String.Format(Lang.Get("@Main_KEY_22"), serialArgs.PortName, serialArgs.BaudRate.ToString());
                SetupConnection();
            }
            else
            {
                tssStatus.Text = Lang.Get("@Main_KEY_23");
            }
        }

        /// <summary>
        /// Method called when the Serial menu option is clicked. Creates instance of SerialConnectionForm.
        /// </summary>
        private void ConnectSerial()
        {
            //If autoconnect config values sent from command line, open connection and bypass GUI.
            if (autoConnectSerial == true)
            {
                AutoConnectSerial();
                return;
            }

            //Otherwise display form for GUI connection
            SerialConnectForm conForm = new SerialConnectForm(xrtNetMsgFactory);

            // The dialog makes the connection itself; on OK its connection object becomes con and
            // the handshake starts.
            if (conForm.ShowDialog(this) == DialogResult.OK)
            {
                con = conForm.con;

                SetupConnection();

                tssStatus.Text = String.Format(Lang.Get("@Main_KEY_22"), conForm.args.PortName, conForm.args.BaudRate.ToString());
            }
            else
            {
                tssStatus.Text = Lang.Get("@Main_KEY_23");
            }
        }

        /// <summary>
        /// This method auto connects the tool ot the melderia site with TCP
        /// </summary>
        private void AutoConnectSocket()
        {
            // Host is taken from the command line; the local address field is updated only when
            // that host is a literal IP address, so a host name leaves it unchanged.
            con = new MelderiaSocketConnection(xrtNetMsgFactory);
            if (con.Connect(sockArgs))
            {
                tssStatus.Text = String.Format(Lang.Get("@Main_KEY_24"), sockArgs.Host, sockArgs.Port.ToString());
                SetupConnection();

                IPAddress localIPAddress = null;
                if (IPAddress.TryParse(sockArgs.Host, out localIPAddress))
                {
                    localIpAddress = localIPAddress;
                }
            }
            else
            {
                tssStatus.Text = Lang.Get("@Main_KEY_23");
            }
        }

        /// <summary>
        /// Method called when the Socket menu option is clicked. Creates instance of SocketConnectionForm.
        /// </summary>
        private void ConnectSocket()
        {
            //If autoconnect config values sent from command line, open connection and bypass GUI.
            if (autoConnectSocket == true)
            {
                AutoConnectSocket();
                return;
            }
            
            //Otherwise display form for GUI connection
            LoginFormCurrentlyDisplayed = false;
            SocketConnectForm conForm = new SocketConnectForm(
                xrtNetMsgFactory, 4445);

            // Recent hosts and ports are loaded into the dialog's autocomplete lists before it
            // opens and written back only after an OK result.
            LoadRecentIpsAndPorts(conForm, pathToRecentIp, pathToRecentPort);

            if (conForm.ShowDialog(this) == DialogResult.OK)
            {
                con = conForm.scon;

                SetupConnection();

                SaveRecentIpsAndPorts(conForm);

                tssStatus.Text = String.Format(
                    Lang.Get("@Main_KEY_24"),
                    conForm.scon.address.ToString(), conForm.scon.port.ToString());

                localIpAddress = conForm.scon.address;
            }
            else
            {
                tssStatus.Text = Lang.Get("@Main_KEY_23");
            }
        }

        /// <summary>
        /// Hooks message and loss events before sending the challenge-connect message, so a reply
        /// that arrives right away already reaches con_NnmReceived and the handshake can proceed.
        /// </summary>
        private void SetupConnection()
        {
            Cursor = Cursors.WaitCursor;

            con.NnmReceived += new NnmHandler(con_NnmReceived);
            con.NnmConnectionLoss += new NnmConnectionStatus(con_NnmConnectionLoss);
            // Swapping these two items is also the connected marker that RebootSite checks through
            // the Connect item's visibility.
            connectToolStripMenuItem.Visible = false;
            disconnectToolStripMenuItem1.Visible = true;

            NnmXrtChallengeConnect req = new NnmXrtChallengeConnect();
            con.Send(req); //This sets the connection parameters to the MELDERIA
        }

        #endregion

        /// <summary>
        /// Enables or disables the four top-level menus that need a session; off the UI thread it
        /// waits synchronously with Invoke instead of queueing.
        /// </summary>
        private void SetMenuStatus(bool p)
        {
            if (this.InvokeRequired)
            {
                CallInvokeWithBool d = new CallInvokeWithBool(SetMenuStatus);
                this.Invoke(d, new object[] { p });
            }
            else
            {
                settingsToolStripMenuItem.Enabled = p;
                networkToolStripMenuItem.Enabled = p;
                siteControlToolStripMenuItem.Enabled = p;
                logsToolStripMenuItem.Enabled = p;
            }
        }

        /// <summary>
        /// Runs on connection loss from any thread: tears down the session, informs the user and
        /// restores the title.
        /// </summary>
        private void con_NnmConnectionLoss()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.con_NnmConnectionLoss));
                return;
            }
            this.Disconnect();
            MessageBox.Show(Lang.Get("@Main_KEY_26"),
                                  Lang.Get("@Main_KEY_27"));

            Text = DefaultTitle;

            //Don't prevent tool from exiting via close button when serial or socket values are supplied
            if (autoConnectSerial == true || autoConnectSocket == true)
            {
                // In command-line mode a lost connection ends the program instead of leaving an
                // idle window.
                Close();
            }
        }

        /// <summary>
        /// called when the user disconnects or the connection is lost to the MELDERIA.
        /// </summary>
        private void CloseAllForms()
        {
            // Off the UI thread it queues itself and returns early, so ResetMenuItems runs only in
            // the UI-thread pass.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(CloseAllForms));
                return;
            }
            else
            {
                foreach (Form f in MdiChildren)
                {
                    // Forms implementing IForceClose close through ForceClose; every other child
                    // is closed and disposed directly. A force-closed user registration form also
                    // clears ur so live search stops.
                    if (f is IForceClose)
                    {
                        ((IForceClose)f).ForceClose();
                        if (f is UserRegForm)
                        {
                            ur = null;
                        }
                    }
                    else
                    {
                        f.Close();
                        f.Dispose();
                    }
                }
            }

            ResetMenuItems();
        }

        /// <summary>
        /// Saves the combo-box autocomplete lists for either Host or Port on 
        /// SocketConnectForm to the localApplication File, appPath using the
        /// files specified by the paths below.
        /// var pathToRecentIp = appPath + "\\Ip.txt";
        /// var pathToRecentPort = appPath + "\\Port.txt";
        /// </summary>
        /// <param name="conForm"></param>
        private void SaveRecentIpsAndPorts(SocketConnectForm conForm)
        {

            // File.CreateText overwrites the file, so each save replaces the list with the
            // dialog's current entries.
            using (StreamWriter outputFile = File.CreateText(pathToRecentIp))
            {
                foreach (String str in conForm.autoCompleteIpList)
                {
                    outputFile.WriteLine(str);
                }

                outputFile.Close();
            }

            using (StreamWriter outputFile = File.CreateText(pathToRecentPort))
            {
                foreach (String str in conForm.autoCompletePortList)
                {
                    outputFile.WriteLine(str);
                }

                outputFile.Close();
            }

        }

        /// <summary>
        /// Opens the passed in IP and Port text files containing previously autocompleted values
        /// from SocketConnectForm. The text files are saved in the common application data folder for
        /// this local machine.
        /// 
        /// A file that doesn't exist yet is skipped; it will be created after the next
        /// successful connection.
        /// </summary>
        /// <param name="conForm"></param>
        /// <param name="pathToRecentIp"></param>
        /// <param name="pathToRecentPort"></param>
        private void LoadRecentIpsAndPorts(SocketConnectForm conForm, 
                    string pathToRecentIp, string pathToRecentPort)
        {
            // Each existing file is read line by line into the matching autocomplete list; a
            // missing file leaves that list as the dialog built it.
            if (File.Exists(pathToRecentIp))
            {
                using (StreamReader inputFile = File.OpenText(pathToRecentIp))
                {
                    String str;
                    while ((str = inputFile.ReadLine()) != null)
                    {
                        conForm.autoCompleteIpList.Add(str);
                    }

                    inputFile.Close();
                }
            }
            
            if (File.Exists(pathToRecentPort))
            {
                using (StreamReader inputFile = File.OpenText(pathToRecentPort))
                {
                    String str;
                    while ((str = inputFile.ReadLine()) != null)
                    {
                        conForm.autoCompletePortList.Add(str);
                    }

                    inputFile.Close();
                }
            }
        }

        /// <summary>
        /// Off the UI thread it requeues itself; on the UI thread it unhooks both connection events
        /// before disconnecting, so no further message or loss callback reaches this window.
        /// </summary>
        private void Disconnect()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(Disconnect));
                return;
            }

            Cursor = Cursors.Default;

            if (con != null)
            {
                con.NnmReceived -= new NnmHandler(con_NnmReceived);
                con.NnmConnectionLoss -= new NnmConnectionStatus(con_NnmConnectionLoss);
                con.Disconnect();
            }

            // Clears both handshake flags so a later connection can log in again.
            LoginFormCurrentlyDisplayed = false;
            AuthorizedConnection = false;
            tssStatus.Text = Lang.Get("@Main_KEY_28");
            tssSiteNumber.Text = "";
            tssSiteVersion.Text = "";
            tssNumberOfReboots.Text = "";
            connectToolStripMenuItem.Visible = true;
            disconnectToolStripMenuItem1.Visible = false;
            // Closes all children before disabling menus; SetMenuStatus receives the Disconnect
            // item's visibility, which was just set false, so the four session menus are disabled.
            CloseAllForms();
            SetMenuStatus(disconnectToolStripMenuItem1.Visible);
            Text = DefaultTitle;
        }

        /// <summary>
        /// Used when the site needs to be rebooted because of changes made
        /// </summary>
        private void RebootSite()
        {
            // Menu-driven reboot that asks for confirmation first.
            RebootSite(false);
        }

        /// <summary>
        /// Used when the site needs to be rebooted because of changes made
        /// </summary>
        private void RebootSite(bool overrideWarning)
        {
            // Connected means the Connect menu is hidden. overrideWarning skips the Yes
            // confirmation, which child forms use after they flagged a required reboot.
            if (connectToolStripMenuItem.Visible == false)
            {
                if (overrideWarning || MessageBox.Show(Lang.Get("@Main_KEY_29"), Lang.Get("@Main_KEY_30"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    FrmRebootStatus rebootFrm = new FrmRebootStatus(con);
                    rebootFrm.ShowDialog(this);
                    // The window disconnects only when the status dialog reports a successful
                    // reboot; a failed reboot keeps the session.
                    if (rebootFrm.IsRebootSuccessful)
                    {
                        this.Disconnect();
                    }
                }
            }
            else
            {
                MessageBox.Show(Lang.Get("@Main_KEY_33"));
            }
        }

        /// <summary>
        /// Restores enabled state and translated text of most task menu items and clears all window
        /// buttons; the configuration and change-password items are restored by their own close
        /// handlers.
        /// </summary>
        private void ResetMenuItems()
        {
            backupToolStripMenuItem.Enabled = true;
            backupToolStripMenuItem.Text = Lang.Get("@&Backup&&RestoreUtility");
            dateTimeToolStripMenuItem.Enabled = true;
            dateTimeToolStripMenuItem.Text = Lang.Get("@&Date&&Time");
            statusToolStripMenuItem.Enabled = true;
            statusToolStripMenuItem.Text = Lang.Get("@&Status");
            usersToolStripMenuItem.Enabled = true;
            usersToolStripMenuItem.Text = Lang.Get("@&Users");
            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = Lang.Get("@&Settings");
            multiSiteToolStripMenuItem.Enabled = true;
            multiSiteToolStripMenuItem.Text = Lang.Get("@&MultiSite");
            firmwareToolStripMenuItem.Enabled = true;
            firmwareToolStripMenuItem.Text = Lang.Get("@&Firmware");
            eventLogsToolStripMenuItem.Enabled = true;
            eventLogsToolStripMenuItem.Text = Lang.Get("@&EventLogViewer");
            poolIDConfigurationToolStripMenuItem.Enabled = true;
            poolIDConfigurationToolStripMenuItem.Text = Lang.Get("@&XRT9000UserConfiguration");
            flpWindowButtons.Controls.Clear();
        }

        #region Helper Methods

        /// <summary>
        /// Converts milliseconds since the Unix epoch to UTC, e.g. 86,400,000 gives 1970-01-02
        /// 00:00:00 UTC.
        /// </summary>
        public static DateTime JavaTimeToDateTime(long ticks)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            System.DateTime ans = start.Add(new TimeSpan(ticks * (long)TimeSpan.TicksPerMillisecond)).ToUniversalTime();
            return ans;
        }

        /// <summary>
        /// Melisecond time format to elapsed days, hours, min
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static String GetElapsedTimeString(long milliseconds)
        {
            //millisec to sec
            int sec = (int)(milliseconds / 1000);
            return GetElapsedTimeString(sec);
        }


        /// <summary>
        /// Seconds time format to elapsed days, hours, min
        /// </summary>
        /// <returns></returns>
        public static String GetElapsedTimeString(int sec)
        {

            // Splits seconds into hours, remaining minutes and remaining seconds. Trace 3,725:
            // mins 62, hrs 1, mins 62-60=2, sec 3725-(2+60)*60=5.
            int mins = sec / 60;
            int hrs = mins / 60;
            mins = mins - (hrs * 60);
            sec = sec - ((mins + (hrs * 60)) * 60);

            string elapsedTimeString = "";
            // The largest non-zero unit picks the format; arguments are always passed as seconds,
            // minutes, hours, e.g. 59 uses the seconds-only text.
            if (hrs > 0)
            {
                elapsedTimeString = String.Format(Lang.Get("@Main_KEY_34"), sec.ToString(), mins.ToString(), hrs.ToString());
            }
            else if (mins > 0)
            {
                elapsedTimeString = String.Format(Lang.Get("@Main_KEY_35"), sec.ToString(), mins.ToString());
            }
            else
            {
                elapsedTimeString = String.Format(Lang.Get("@Main_KEY_36"), sec.ToString());
            }
            return elapsedTimeString;
        }
        #endregion

        /// <summary>
        /// Closes the window on the UI thread; called after a rejected access token, which arrives
        /// through the message handler.
        /// </summary>
        private void CloseForm()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.CloseForm));
                return;
            }

            Close();
        }
        #region main menu methods

        /// <summary>
        /// Opens the help file with the system's default handler if it exists; a failure to start
        /// it shows the path instead.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // for only opening help if the file exists
                if (File.Exists(CommonPaths.HelpFilePath))
                {
                    System.Diagnostics.Process.Start(CommonPaths.HelpFilePath);
                }
                else
                {
                    MessageBox.Show(Lang.Get("@Main_KEY_37") + CommonPaths.HelpFilePath);
                }
            }
            catch
            {
                MessageBox.Show(this, string.Format(Lang.Get("@Main_KEY_42"), CommonPaths.HelpFilePath));
            }
        }

        /// <summary>
        /// Opens the user ID configuration child with the current connection and configuration; the
        /// menu item stays disabled with the open marker until cic_FormClosed.
        /// </summary>
        private void clientIDConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            poolIDConfigurationToolStripMenuItem.Enabled = false;
            poolIDConfigurationToolStripMenuItem.Text += MENU_OPEN_TEXT;
            XrtUserIdConfig userIdConfig = new XrtUserIdConfig(con, lastKnownConfig);
            userIdConfig.FormClosed += new FormClosedEventHandler(cic_FormClosed);
            userIdConfig.MdiParent = this;
            // Child size leaves room for the menu, tool strip, button panel and status strip: 165
            // pixels less height and 35 less width than the main window.
            userIdConfig.Height = this.Height - 165;
            userIdConfig.Width = this.Width - 35;
            userIdConfig.Tag = AddWindowButton(userIdConfig);
            userIdConfig.Show();
        }

        private void cic_FormClosed(object sender, FormClosedEventArgs e)
        {
            poolIDConfigurationToolStripMenuItem.Enabled = true;
            poolIDConfigurationToolStripMenuItem.Text = Lang.Get("@&XRT9000UserConfiguration");
            XrtUserIdConfig userIdConfig = (XrtUserIdConfig)sender;
            userIdConfig.FormClosed -= new FormClosedEventHandler(cic_FormClosed);
            if (userIdConfig.Tag != null && userIdConfig.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)userIdConfig.Tag);
            }
            // A change that needs a reboot reboots without the confirmation prompt.
            if (userIdConfig.rebootNeeded)
            {
                RebootSite(true);
            }
        }

        private void socketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectSocket();
        }

        private void serialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectSerial();
        }

        #region settings menu
        /// <summary>
        /// Opens the user registration child and wires its search box and list into this window's
        /// live search handlers.
        /// </summary>
        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                ur = new UserRegForm(con, (long)lastKnownConfig.Version);
                ur.Tag = AddWindowButton(ur);
                ur.FormClosed += new FormClosedEventHandler(UserRegFormClosed);
                ur.MdiParent = this;
                ur.Height = this.Height - 165;
                ur.Width = this.Width - 35;
                ur.Show();
                childSearchBoxUR = ur.ChildSearchBox;
                childSearchBoxUR.TextChanged += new EventHandler(childSearchBoxUR_TextChanged);
                childSearchBoxUR.KeyPress += new KeyPressEventHandler(childSearchBoxUR_KeyPress);
                childListUsersUR = ur.ChildListUsers;

                usersToolStripMenuItem.Enabled = false;
                usersToolStripMenuItem.Text += MENU_OPEN_TEXT;

                // Takes the menu strip item four from the end and re-adds it at the end; on first
                // use with the eight designer items in designer order that is the Network menu.
                ToolStripItem ts = menuStrip1.Items[menuStrip1.Items.Count - 4];
                menuStrip1.Items.Remove(ts);
                menuStrip1.Items.Add(ts);
            }
        }

        /// <summary>
        /// Removes the form's tool strip from toolStrip1 and restores the Users item and its
        /// button.
        /// </summary>
        private void UserRegFormClosed(object sender, FormClosedEventArgs e)
        {
            ToolStripManager.RevertMerge(toolStrip1, ((UserRegForm)sender).ChildToolStrip);
            usersToolStripMenuItem.Enabled = true;
            usersToolStripMenuItem.Text = Lang.Get("@&Users");
            Form f = (Form)sender;
            f.FormClosed -= new FormClosedEventHandler(UserRegFormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                configurationToolStripMenuItem.Enabled = false;
                configurationToolStripMenuItem.Text += MENU_OPEN_TEXT;
                // The advanced-tab flag from the command line decides whether the configuration
                // form shows that tab.
                XrtConfigForm cf = new XrtConfigForm(con, DisplayAdvancedTab);
                cf.FormClosed += new FormClosedEventHandler(MelderiaConfigFormClose);
                cf.MdiParent = this;
                cf.Height = this.Height - 165;
                cf.Width = this.Width - 35;
                cf.Tag = AddWindowButton(cf);
                cf.Show();
            }
        }

        private void MelderiaConfigFormClose(object sender, FormClosedEventArgs e)
        {
            configurationToolStripMenuItem.Enabled = true;
            configurationToolStripMenuItem.Text = Lang.Get("@&Configuration");
            XrtConfigForm xrtConfigForm = (XrtConfigForm)sender;
            xrtConfigForm.FormClosed -= new FormClosedEventHandler(MelderiaConfigFormClose);
            if (xrtConfigForm.Tag != null && xrtConfigForm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xrtConfigForm.Tag);
            }
            // The closed form is disposed before the site reboots without confirmation.
            if (xrtConfigForm.rebootNeeded)
            {
                xrtConfigForm.Dispose(); //Need to close XRT Config menu since we are going to reboot
                RebootSite(true);
            }
        }

        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                // Both FormClosed and Disposed are hooked; only the Disposed handler checks
                // whether the form asked for a disconnect.
                XrtMelderiaNetConfigForm ncf = new XrtMelderiaNetConfigForm(con);
                ncf.Tag = AddWindowButton(ncf);
                ncf.FormClosed += new FormClosedEventHandler(nc_FormClosed);
                ncf.Disposed += new EventHandler(nc_Disposed);
                ncf.MdiParent = this;

                ncf.Show();
                settingsToolStripMenuItem1.Enabled = false;
                settingsToolStripMenuItem1.Text += MENU_OPEN_TEXT;
            }
        }

        /// <summary>
        /// When the network settings form set its disconnect flag the session is dropped, and in
        /// command-line mode the whole window closes.
        /// </summary>
        private void nc_Disposed(object sender, EventArgs e)
        {
            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = Lang.Get("@&Settings");
            Form f = (Form)sender;
            f.Disposed -= new EventHandler(nc_Disposed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
            if (((XrtMelderiaNetConfigForm)f).disconnect)
            {
                this.Disconnect();

                //Don't prevent the tool from closing via the close button when serial or socket values are supplied
                if (autoConnectSerial == true || autoConnectSocket == true)
                {
                    Close();
                }
            }
        }

        private void nc_FormClosed(object sender, FormClosedEventArgs e)
        {
            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = Lang.Get("@&Settings");
            XrtMelderiaNetConfigForm xrtMelderiaNetConfigForm = (XrtMelderiaNetConfigForm)sender;
            xrtMelderiaNetConfigForm.FormClosed -= new FormClosedEventHandler(nc_FormClosed);
            if (xrtMelderiaNetConfigForm.Tag != null && xrtMelderiaNetConfigForm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)xrtMelderiaNetConfigForm.Tag);
            }
        }

        /// <summary>
        /// Opens the multi-site child with the default role and configuration and wires its search
        /// box and list.
        /// </summary>
        private void multiSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                ms = new MelderiaMultiSiteConfigForm(con, defaultUserRole, lastKnownConfig);
                ms.Tag = AddWindowButton(ms);
                ms.FormClosed += new FormClosedEventHandler(ms_FormClosed);
                ms.MdiParent = this;
                ms.Show();
                childSearchBoxMS = ms.ChildSearchBox;
                childSearchBoxMS.TextChanged += new EventHandler(childSearchBoxMS_TextChanged);
                childSearchBoxMS.KeyPress += new KeyPressEventHandler(childSearchBoxMS_KeyPress);
                childListUsersMS = ms.ChildListUsers;

                multiSiteToolStripMenuItem.Enabled = false;
                multiSiteToolStripMenuItem.Text += MENU_OPEN_TEXT;

                // Moves the item two from the end to the end; on first use with the eight designer
                // items in designer order that is the Windows menu.
                ToolStripItem ts = menuStrip1.Items[menuStrip1.Items.Count - 2];
                menuStrip1.Items.Remove(ts);
                menuStrip1.Items.Add(ts);
            }
        }

        private void ms_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToolStripManager.RevertMerge(toolStrip1, ((MelderiaMultiSiteConfigForm)sender).ChildToolStrip);
            multiSiteToolStripMenuItem.Enabled = true;
            multiSiteToolStripMenuItem.Text = Lang.Get("@&MultiSite");
            MelderiaMultiSiteConfigForm f = (MelderiaMultiSiteConfigForm)sender;
            f.FormClosed -= new FormClosedEventHandler(ms_FormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
            // Reboot takes precedence: a form needing both a reboot and a disconnect only triggers
            // the reboot, whose success disconnects anyway.
            if (f.IsRebootNeeded)
            {
                f.Dispose();
                RebootSite(true);
            }
            else if (f.IsDisconnectNeeded)
            {
                f.Dispose();
                Disconnect();
            }
        }

        #endregion

        #region site control menu

        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebootSite();
        }

        private void firmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                MelderiaFirmwareForm ff = new MelderiaFirmwareForm(con);
                ff.Tag = AddWindowButton(ff);
                ff.FormClosed += new FormClosedEventHandler(ff_FormClosed);
                ff.MdiParent = this;
                ff.Show();
                firmwareToolStripMenuItem.Enabled = false;
                firmwareToolStripMenuItem.Text += MENU_OPEN_TEXT;
            }
        }

        /// <summary>
        /// The firmware form is hidden before the upgrade status runs as a modal dialog, so only
        /// the progress window is visible.
        /// </summary>
        private void ff_FormClosed(object sender, FormClosedEventArgs e)
        {
            MelderiaFirmwareForm f = (MelderiaFirmwareForm)sender;
            f.Hide();
            f.FormClosed -= new FormClosedEventHandler(ff_FormClosed);
            firmwareToolStripMenuItem.Enabled = true;
            firmwareToolStripMenuItem.Text = Lang.Get("@&Firmware");
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
            if (f.IsFirmwareUpgrade) //if flag is true from file upload over TCP, trigger progress bar form
            {
                MelderiaFirmwareUpgradeStatus fs = new MelderiaFirmwareUpgradeStatus(con, f.FirmwareUpgradeFileName, lastKnownConfig);
                fs.ShowDialog(this);
                // A successful upgrade drops the session; in command-line mode the window closes
                // too.
                if (fs.IsUpgradeSuccessful)
                {
                    Disconnect();

                    //Don't prevent the tool from closing via the close button when serial or socket values are supplied
                    if (autoConnectSerial == true || autoConnectSocket == true)
                    {
                        Close();
                    }
                }
            }
        }

        #endregion

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm(this);
            af.ShowDialog(this);
        }
        #endregion

        #region main menu methods

        private void statusToolStripMenuItem_Click(object sender, EventArgs e) //statusToolStripMenu
        {
            // Status needs the site ID from the last configuration, so nothing opens before the
            // configuration has been read.
            if (this.CheckForOpenSettings() && lastKnownConfig != null)
            {
                MelderiaSiteStatus ss = new MelderiaSiteStatus(con, lastKnownConfig.LOCAL_SITE_ID);
                ss.Tag = AddWindowButton(ss);
                ss.FormClosed += new FormClosedEventHandler(ss_FormClosed);
                ss.MdiParent = this;
                ss.Show();
                statusToolStripMenuItem.Enabled = false;
                statusToolStripMenuItem.Text += MENU_OPEN_TEXT;
            }
        }

        private void ss_FormClosed(object sender, FormClosedEventArgs e)
        {
            statusToolStripMenuItem.Enabled = true;
            statusToolStripMenuItem.Text = Lang.Get("@&Status");
            Form f = (Form)sender;
            f.FormClosed -= new FormClosedEventHandler(ss_FormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        private void dateTimeToolStripMenuItem_Click(object sender, EventArgs e)//MelderiaDateTimeToolStripMenuItem
        {
            if (this.CheckForOpenSettings())
            {
                SollaTra.MelderiaDateTime.DateTimeForm dt = new SollaTra.MelderiaDateTime.DateTimeForm(con);
                dt.Tag = AddWindowButton(dt);
                dt.FormClosed += new FormClosedEventHandler(tz_FormClosed);
                dt.MdiParent = this;
                dt.Show();
                dateTimeToolStripMenuItem.Enabled = false;
                dateTimeToolStripMenuItem.Text += MENU_OPEN_TEXT;
            }
        }

        private void tz_FormClosed(object sender, FormClosedEventArgs e)
        {
            dateTimeToolStripMenuItem.Enabled = true;
            dateTimeToolStripMenuItem.Text = Lang.Get("@&Date&&Time");
            Form f = (Form)sender;
            f.FormClosed -= new FormClosedEventHandler(tz_FormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckForOpenSettings())
            {
                // Backup files are kept under the user's documents folder path.
                XrtBackupStatus bs = new XrtBackupStatus(con, myPath);
                bs.Tag = AddWindowButton(bs);
                bs.FormClosed += new FormClosedEventHandler(bs_FormClosed);
                bs.MdiParent = this;
                bs.Show();
                backupToolStripMenuItem.Enabled = false;
                backupToolStripMenuItem.Text += MENU_OPEN_TEXT;
            }
        }

        private void bs_FormClosed(object sender, FormClosedEventArgs e)
        {
            backupToolStripMenuItem.Enabled = true;
            backupToolStripMenuItem.Text = Lang.Get("@&Backup&&RestoreUtility");
            XrtBackupStatus f = (XrtBackupStatus)sender;
            f.FormClosed -= new FormClosedEventHandler(bs_FormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
            // A restore that needs a reboot triggers it without confirmation.
            if (f.rebootNeeded)
            {
                RebootSite(true);
            }
        }

        /// <summary>
        /// Only removes the form's window button; it neither detaches itself nor touches any menu
        /// item.
        /// </summary>
        private void al_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form f = (Form)sender;
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool ret = true;
            // An access-denied NAK closes the main window and returns false. Every other
            // message, including other NAKs, returns true.
            if (msg is NnmNak && ((NnmNak)msg).NakReasonCode == (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED)
            {
                MessageBox.Show(Lang.Get("@Main_KEY_54"));
                ret = false;
                Close();
            }
            return ret;
        }

        /// <summary>
        /// After confirmation it sends a logger-clear request and waits; no reply shows nothing, an
        /// access-denied NAK closes the window, an ACK reports success and any other reply reports
        /// failure.
        /// </summary>
        private void clearLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lang.Get("@Main_KEY_39"), Lang.Get("@Main_KEY_30"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                NnmTrans trans = new NnmTrans(con);
                NnmAirLoggerClear req = new NnmAirLoggerClear();

                MelderiaNetMsg resp = trans.SendWait(req);
                if (resp != null && CheckAccess(resp))
                {
                    if (resp is NnmAck)
                    {
                        MessageBox.Show(Lang.Get("@Main_KEY_40"));
                    }
                    else //NAK
                    {
                        MessageBox.Show(Lang.Get("@Main_KEY_41"));
                    }
                }
            }
        }

        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void tileHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// In command-line mode disconnecting also closes the window.
        /// </summary>
        private void disconnectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Disconnect();

            //Don't prevent the tool from closing via the close button when serial or socket values are supplied
            if (autoConnectSerial == true || autoConnectSocket == true)
            {
                Close();
            }
        }

        /// <summary>
        /// Opens the event viewer without the CheckForOpenSettings guard; it receives the documents
        /// path, temp path and last configuration.
        /// </summary>
        private void eventLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewEventViewer ev = new NewEventViewer(con, defaultUserRole, myPath, appDataTempPath, lastKnownConfig);
            ev.Tag = AddWindowButton(ev);
            ev.FormClosed += new FormClosedEventHandler(ev_FormClosed);
            ev.MdiParent = this;
            ev.Show();
            eventLogsToolStripMenuItem.Enabled = false;
            eventLogsToolStripMenuItem.Text += MENU_OPEN_TEXT;
        }

        private void ev_FormClosed(object sender, FormClosedEventArgs e)
        {
            eventLogsToolStripMenuItem.Enabled = true;
            eventLogsToolStripMenuItem.Text = Lang.Get("@&EventLogViewer");
            Form f = (Form)sender;
            f.FormClosed -= new FormClosedEventHandler(ev_FormClosed);
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        /// <summary>
        /// Enables menu items for signed in users. Should only be called for admins or NETWORKMANAGERUSER.
        /// </summary>
        private void EnableMenus()
        {
            settingsToolStripMenuItem.Enabled = true;
            networkToolStripMenuItem.Enabled = true;
            siteControlToolStripMenuItem.Enabled = true;
            logsToolStripMenuItem.Enabled = true;
            eventLogsToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Event handler for ChangePasswordToolStripMenuItem
        /// Launches change password form to let users change their password if their privilege level is admin or SysAdmin.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The change-password form receives the current credentials; a successful change
            // replaces loginCredentials when it closes.
            changePasswordToolStripMenuItem.Enabled = false;
            changePasswordToolStripMenuItem.Text += MENU_OPEN_TEXT;
            FrmChangePassword changePasswordFrm = new FrmChangePassword(con, loginCredentials);
            changePasswordFrm.FormClosed += new FormClosedEventHandler(changePassword_FormClosed);
            changePasswordFrm.MdiParent = this;
            changePasswordFrm.Tag = AddWindowButton(changePasswordFrm);
            changePasswordFrm.Show();
        }

        private void changePassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmChangePassword changePasswordFrm = (FrmChangePassword)sender;
            changePasswordFrm.FormClosed -= new FormClosedEventHandler(changePassword_FormClosed);
            if (changePasswordFrm.Tag != null && changePasswordFrm.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)changePasswordFrm.Tag);
            }

            if (changePasswordFrm.IsSuccessfulChange)
            {
                loginCredentials = changePasswordFrm.NewLoginCredentials;
            }

            changePasswordToolStripMenuItem.Enabled = true;
            // Text is restored by stripping the open marker rather than re-reading the translation
            // key.
            changePasswordToolStripMenuItem.Text = changePasswordToolStripMenuItem.Text.Replace(MENU_OPEN_TEXT, "");
        }

        #endregion

        #region IMainFrm Interface

        /// <summary>
        /// Off the UI thread it queues a closure that captures isEnabled and calls itself again on
        /// the UI thread; mi is always null at the check, so a new delegate is created each time.
        /// </summary>
        public void ToggleMainMenuStatePreserveX(bool isEnabled)
        {
            MethodInvoker mi = null;
            if (this.InvokeRequired)
            { 
                if (mi == null)
                {
                    // non-anonymous delegates are way too verbose.
                    mi = delegate()
                    {
                        ToggleMainMenuStatePreserveX(isEnabled);
                    };
                }

                this.BeginInvoke(mi);                
            }
            else
            {
                ToggleMainMenuSubItemsState(isEnabled);
            }
        }

        /// <summary>
        /// Reads and writes the static field, so every instance sees the same address.
        /// </summary>
        public System.Net.IPAddress LocalIpAddress
        {
            get
            {
                return localIpAddress;
            }

            set
            {
                localIpAddress = value;
            }
        }

        public void HandleUploadDownloadInProgress(
                    object sender, UploadDownloadStateChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Sets every top-level menu item except the MDI control-box items that a maximized child
        /// adds, identified by their runtime type name, so those window buttons keep their state.
        /// </summary>
        private void ToggleMainMenuSubItemsState(bool isEnabled)
        {
            foreach (ToolStripMenuItem item in this.menuStrip1.Items)
            {
                string type = item.GetType().ToString();

                //ignore dynamic menu items
                if (type != "System.Windows.Forms.MdiControlStrip+ControlBoxMenuItem")
                {
                    item.Enabled = isEnabled;
                }
            }
        }

        #region Delegates

        /// <summary>
        /// Delegate used by SetMenuStatus to marshal its bool argument through Invoke.
        /// </summary>
        public delegate void CallInvokeWithBool(bool p);

        #endregion
    }
}

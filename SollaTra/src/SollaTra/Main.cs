/*
 * Runs the main MDI window of a configuration tool that talks to a remote controller over one
 * shared socket or serial connection. The constructor reads optional command-line parameters; if
 * they describe a connection, Load connects automatically, otherwise the Connect menu opens a
 * socket or serial dialog. SetupConnection hooks the receive and connection-loss events and starts
 * a challenge handshake. Incoming messages are routed by opcode to handlers that answer the
 * challenge, show the login dialog and, once logged in, read the site configuration and info into
 * the status strip. Each menu item opens a child form bound to the same connection, disables
 * itself until that form closes, and adds a button to a panel; Disconnect closes every child and
 * restores the menus. Several paths that end an auto-connected session, such as connection loss or
 * the Disconnect menu, also close the window.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NnmMessaging.MelderiaStatus;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.Backup;
using NnmMessaging.Location;
using NnmMessaging.MelderiaEvents;
using NnmMessaging.SiteConfig;
using NnmMessaging.auth;
using NnmMessaging.MelderiaSoft;
using System.Collections.Generic;
using NnmMessaging.Features;
using EchoConnector;

namespace SollaTra
{
    public class Main : Form
    {
        #region VARIABLES
        #region VERSION
        /// <summary>
        /// Read once per process from the running assembly; VERSION below formats it.
        /// </summary>
        static System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        public static string VERSION_TYPE = "R";
        public string VERSION = VERSION_TYPE + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Revision.ToString() + "." + ver.Build.ToString();
        /// <summary>
        /// Filled from the site info reply in DisplaySiteDetails and stays 0 until such a reply
        /// arrives; being public static, it is read as a process-wide value.
        /// </summary>
        public static int AdccMaxTalkpaths = 0;
        #endregion VERSION

        #region Paths
        public static string myPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\XRT 9000 Configuration Tool";
        /// <summary>
        /// Parent folder of the common application data path; the remembered IP and port lists are
        /// kept here.
        /// </summary>
        public static string appPath = Path.GetDirectoryName(Application.CommonAppDataPath);
        public static string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "NetworkManager\\";
        /// <summary>
        /// Per-user temp folder that removeTempFiles deletes, with all its contents, when the
        /// window closes.
        /// </summary>
        public static string appDataTempPath = appDataPath + "\\Temp\\";
        /// <summary>
        /// Appended to the parent of CommonAppDataPath by the Help Contents handler.
        /// </summary>
        private static string helpFileLocation = "\\Help Files\\Help.html";
        /// <summary>
        /// Files holding one remembered IP or port per line, read before and rewritten after each
        /// successful socket dialog.
        /// </summary>
        string pathToRecentIp = appPath + "\\" + "Ip.txt";
        string pathToRecentPort = appPath + "\\" + "Port.txt";
        #endregion Paths

        #region Local Paramaters
        /// <summary>
        /// Role string that picks which menus are enabled; DisplaySiteDetails passes it to
        /// SetMenuStatus and CloseAllForms uses it through ResetMenuItems. Both lowercase it, so
        /// matching ignores case.
        /// </summary>
        public static string Userrole = "admin";
        /// <summary>
        /// Filled from the first command-line argument and sent by SendAccessRequest; it stays
        /// empty when the tool starts without connection parameters.
        /// </summary>
        private string SecurityToken = "";
        public string Username = "admin";
        public string DefaultTitle = "GARLEVIK™ Connect Plus XRT 9000 Configuration Tool";
        /// <summary>
        /// Config version of the connected site, stored only when it passes the version check in
        /// DisplaySiteDetails.
        /// </summary>
        public static ulong XRT_VERSION = 0;
        /// <summary>
        /// Address of the connected site when it is known as an IP: set from the socket dialog, or
        /// from the auto-connect host only if that host parses as an address.
        /// </summary>
        public static IPAddress localIpAddress = null;
        /// <summary>
        /// Credentials of the current session; replaced on each login attempt and after a
        /// successful password change, and handed to the change-password form.
        /// </summary>
        EchoConnectorLoginCredentials loginCredentials = new EchoConnectorLoginCredentials();
        #endregion Local Parameters

        #region Connected Site Parameters
        /// <summary>
        /// The single live connection shared by every child form, each of which receives it in its
        /// constructor. It is replaced on each connect and is not set to null by Disconnect.
        /// </summary>
        NnmMessaging.Connections.MelderiaConnection con;
        /// <summary>
        /// Letter derived from the type number in the site info reply; empty for numbers outside 0
        /// to 4.
        /// </summary>
        private string MelderiaVersionType = "";
        /// <summary>
        /// Letters used as version types; DisplaySiteDetails maps type numbers 0 to 4 onto A, B, C,
        /// D and R in declaration order.
        /// </summary>
        enum Tvt { A, B, C, D, R }
        #endregion Connected Site Parameters

        #region Child Form Objects
        /// <summary>
        /// Search boxes and lists taken from the open user registration and multi-site forms, so
        /// the main window can forward typing and Enter to them.
        /// </summary>
        private ToolStripTextBox childSearchBoxUR;
        private ToolStripTextBox childSearchBoxMS;
        /// <summary>
        /// Set while a user registration form is open and cleared by CloseAllForms; the search
        /// handler checks it before forwarding text.
        /// </summary>
        private SollaTra.UserReg.UserRegForm ur;
        private SollaTra.MultiSite.MelderiaMultiSiteConfigForm ms;
        private DataGridView childListUsersUR;
        private ListView childListUsersMS;
        #endregion Child From Objects

        #region Authorization/Auto-Connect options
        /// <summary>
        /// True once a login succeeds or the site reports an authorized access response; it keeps
        /// the login flow from starting twice and is reset by Disconnect.
        /// </summary>
        private bool AuthorizedConnection = false;

        /// <summary>
        /// Set by the constructor when the command line carried valid socket or serial parameters;
        /// the argument objects keep the parsed values for reconnecting.
        /// </summary>
        private bool autoConnectSocket = false;
        private NnmSocketConnectArgs sockArgs;
        private bool autoConnectSerial = false;
        private SerialConnectionArgs serialArgs;
        #endregion AutoConnect options

        #region Features
        /// <summary>
        /// Set by the -ENABLEADVANCEDCONFIGTAB switch and passed to the configuration form.
        /// </summary>
        private bool DisplayAdvancedTab = false;
        #endregion
        #endregion VARIABLES

        #region DESIGNER FIELDS
        /// <summary>
        /// Designer container released in Dispose; the controls below are created and laid out in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem networkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem multiSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem siteControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rebootToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oTAFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tssSiteNumber;
        private System.Windows.Forms.ToolStripStatusLabel tssSiteVersion;
        private System.Windows.Forms.ToolStripMenuItem realTimeDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem socketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serialToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel lblGenerate;
        private System.Windows.Forms.ToolStripTextBox tbGenerate;
        private System.Windows.Forms.ToolStripButton btnGenerate;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem copyUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem airTimeLoggerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userRolesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem airTimeLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem exportToToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem clearLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem eventLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem poolIDConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem featuresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePasswordToolStripMenuItem;
        #endregion DESIGNER FIELDS

        #region CONSTRUCTORS
        /// <summary>
        /// With at least six arguments the expected layout is: token, user name, mode ("0" socket,
        /// "1" serial), host or port name, port or baud rate, modem flag, then an optional phone
        /// number and the advanced-tab switch at index 7. With fewer than six arguments only the
        /// first one is checked, and only for the switch.
        /// </summary>
        public Main(string[] args)
        {
            InitializeComponent();
            // Sizes the window to the primary screen's working area, which excludes the taskbar.
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            // The handler swaps child tool strips into toolStrip1 each time a different MDI child
            // becomes active.
            MdiChildActivate += new EventHandler(Main_MdiChildActivate);

            // process command-line parameters
            if (args.Length > 5)
            {
                // In this branch the switch counts only at index 7, so it needs all eight
                // arguments.
                if (args.Length > 7 && args[7].ToUpper() == "-ENABLEADVANCEDCONFIGTAB") 
                    DisplayAdvancedTab = true;

                // Token and user name are taken before the mode is checked, so they are kept even
                // when the mode turns out invalid.
                SecurityToken = args[0];
                Username = args[1];
                DefaultTitle += String.Format(" - Logged in as: {0}", Username);
                switch (args[2])
                {
                    case "0": // socket
                        sockArgs = new NnmSocketConnectArgs();
                        sockArgs.host = args[3];
                        int port = 0;
                        // Example: host plus "4000" sets port 4000 and enables auto-connect; a
                        // non-numeric port shows an error and leaves auto-connect off.
                        if (Int32.TryParse(args[4], out port))
                        {
                            sockArgs.port = port;
                            autoConnectSocket = true;
                        }
                        else
                            MessageBox.Show("Invalid IP parameters.");
                        break;
                    case "1": // serial
                        bool serialError = false;
                        serialArgs = new SerialConnectionArgs();
                        serialArgs.PortName = args[3];
                        // Both values parse straight into the argument object's fields, and a
                        // failed parse of either marks the whole set invalid. Example: baud "9600"
                        // with flag "true" passes, while "yes" for the flag fails, because
                        // Boolean.TryParse accepts only true or false text.
                        if (!(Int32.TryParse(args[4], out serialArgs.BaudRate))) serialError = true;
                        if (!(Boolean.TryParse(args[5], out serialArgs.EnableModem))) serialError = true;
                        // A seventh argument, when present, is taken as the phone number whatever
                        // the modem flag says.
                        if (args.Length > 6) serialArgs.PhoneNumber = args[6];

                        if (!serialError)
                            autoConnectSerial = true;
                        else MessageBox.Show("Invalid Serial parameters.");
                        break;
                    default:
                        MessageBox.Show("Invalid string parameters.");
                        break;
                }

                // When connection parameters were given but neither mode was set up, Close is
                // called from the constructor.
                if (!autoConnectSerial && !autoConnectSocket)
                    Close();
            }
            else if(args.Length > 0 && args[0].ToUpper() == "-ENABLEADVANCEDCONFIGTAB")
                DisplayAdvancedTab = true;
            
            // The version is added last, so the title reads base text, then the logged-in user if
            // any, then the version.
            DefaultTitle += String.Format(" - Version {0}", VERSION);
            Text = DefaultTitle;
        }
        #endregion CONSTRUCTORS

        #region FORM OBJECT METHODS
        /// <summary>
        /// Auto-connection waits for Load, after InitializeComponent has built the status labels
        /// and menus it updates. The constructor sets at most one of the two flags.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            if (autoConnectSocket)
                AutoConnectSocket();
            else if (autoConnectSerial)
                AutoConnectSerial();
        }

        /// <summary>
        /// Disconnects only when a connection was ever made, then removes the temp folder.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (con != null) Disconnect();
            removeTempFiles();
        }

        private void removeTempFiles()
        {
            // Deletes the temp folder recursively; any exception, such as one from a locked file,
            // is swallowed so closing carries on.
            try
            {
                if (Directory.Exists(appDataTempPath))
                {
                    Directory.Delete(appDataTempPath, true);
                }
            }
            catch (Exception) { }
            // this is here just add a bit of safety to make sure the program don't just close without delete all the temp files
        }
        #endregion FORM OBJECT METHODS

        #region NNMMESSAGING HANDLERS
        /// <summary>
        /// Dispatches received messages by opcode and casts each one to its message type: 40 ping,
        /// 112 challenge request, 114 challenge response, 120 access response. Other opcodes are
        /// ignored by this handler.
        /// </summary>
        private void con_NnmReceived(object sender, MelderiaNetMsg msg)
        {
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
                case 120:
                    HandleNnmAccessResponse((NnmAccessResponse)msg);
                    break;
            }
        }

        /// <summary>
        /// Sends the command-line token in an access request without waiting for a reply.
        /// </summary>
        private void SendAccessRequest()
        {
            NnmTrans nt = new NnmTrans(con);
            NnmAccessRequest req = new NnmAccessRequest();
            req.Token = SecurityToken;

            nt.Send(req);
        }

        /// <summary>
        /// Answers a ping with a pong, then calls BumpTimeout on the connection after sending.
        /// </summary>
        private void HandleNnmPing(NnmPing msg)
        {
            NnmPong pong = new NnmPong(msg);
            // Clone gives the pong its own copy of the id bytes instead of sharing the ping's
            // array.
            pong.MessageId.val = (byte[])msg.MessageId.val.Clone();    // must set the message id to that of the ping
            // Skipped once the connection field is null.
            if (con != null)
            {
                con.Send(pong);
                con.BumpTimeout();
            }
        }

        /// <summary>
        /// Answers the site's challenge by encrypting its challenge code with a new Tea instance
        /// and sending the result back on the connection.
        /// </summary>
        private void HandleNnmChallengeRequest(NnmChallengeRequest msg)
        {
            byte[] ByteChallengeCode = msg.ChallengeCode;
            NnmChallengeAnswer answ = new NnmChallengeAnswer();
            Tea tea = new Tea();
            answ.EncryptedChallengeCode = tea.Encrypt(ByteChallengeCode);
            con.Send(answ);
        }

        /// <summary>
        /// Starts the login only once per session: the challenge must be accepted, the session not
        /// yet authorized and no login dialog already running.
        /// </summary>
        private void HandleNnmChallengeResponse(NnmChallengeResponse msg)
        {
            if (msg.ChallengeAccepted && !AuthorizedConnection && !LoginFormCurrentlyDisplayed)
            {
                SendLoginRequest();
            }
        }

        /// <summary>
        /// Set while the login loop runs; cleared by Disconnect and before the socket dialog so the
        /// next session can log in. A successful login does not clear it.
        /// </summary>
        private bool LoginFormCurrentlyDisplayed = false;

        /// <summary>
        /// Runs a modal login loop on the UI thread; when called from another thread it re-posts
        /// itself with BeginInvoke and returns. Cancelling the dialog, declining a retry or running
        /// out of attempts ends the loop, and any exit without success disconnects.
        /// </summary>
        private void SendLoginRequest()
        {
            if (!InvokeRequired)
            {
                LoginFormCurrentlyDisplayed = true;
                bool success = false;
                int i = 0;
                // i counts rejected logins only. A null credentials object, a reply of any other
                // type, or a missing reply the user chose to retry shows the dialog again without
                // counting.
                while (i < 3)
                {
                    Login frm = new Login();
                    DialogResult dlgres = frm.ShowDialog();

                    if (dlgres == DialogResult.OK)
                    {
                        loginCredentials = frm.userArgs;
                        if (loginCredentials != null)
                        {
                            NnmTrans nt = new NnmTrans(con);
                            NnmLoginRequest log = new NnmLoginRequest();
                            log.LoginCredentials = loginCredentials;

                            // SendWait waits on the UI thread for the reply; the as-cast yields
                            // null both for no reply and for a reply of another type, and both
                            // lead to the failed-to-respond prompt.
                            NnmLoginResponse msg = nt.SendWait(log) as NnmLoginResponse;
                            if (msg != null)
                            {
                                if (msg.Response == NnmLoginResponse.NnmLoginResponseTypes.Success &&
                                    !AuthorizedConnection)
                                {
                                    // Marked authorized before the progress dialog opens, so a
                                    // challenge response arriving in the meantime does not start a
                                    // second login.
                                    AuthorizedConnection = true;
                                    FrmLoginProgress progressFrm = new FrmLoginProgress();
                                    // Site details are loaded only after the progress dialog
                                    // closes, through progressFrm_FormClosed.
                                    progressFrm.FormClosed += new FormClosedEventHandler(progressFrm_FormClosed);
                                    progressFrm.ShowDialog(this);
                                    success = true;
                                    break;
                                }
                                else if (msg.Response == NnmLoginResponse.NnmLoginResponseTypes.InvalidLogin &&
                                    !AuthorizedConnection)
                                {
                                    // Example: the first and second rejections set i to 1 and 2
                                    // and ask whether to retry; the third sets it to 3, skips the
                                    // prompt and shows the exhausted message.
                                    i++;
                                    if (i < 3)
                                    {
                                        dlgres = MessageBox.Show(
                                            this, 
                                            "The Username/Password combination failed to authenticate. Would you like to try again?", 
                                            "Invalid Username/Password Combination", 
                                            MessageBoxButtons.YesNoCancel, 
                                            MessageBoxIcon.Hand);

                                        if (dlgres != DialogResult.Yes)
                                            break;
                                    }
                                    else
                                    {
                                        MessageBox.Show(
                                            this, 
                                            "The available connection attempts have been exhausted. Please try again later.", 
                                            "Connection Attempts Exhausted", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Warning);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                dlgres = MessageBox.Show(
                                    this, 
                                    "The XRT9000 failed to respond to the authentication request. Would you like to try again?", 
                                    "XRT9000 Failed to Respond", 
                                    MessageBoxButtons.YesNoCancel, 
                                    MessageBoxIcon.Hand);


                                if (dlgres != DialogResult.Yes)
                                    break;
                            }
                        }
                    }
                    else
                        break;
                }

                // Disconnect resets both login flags, so a later connection can start the login
                // again.
                if (!success)
                {
                    Disconnect();
                }
            }
            else
            {
                BeginInvoke(new MethodInvoker(SendLoginRequest));
            }
        }

        /// <summary>
        /// Loads the site details once the login progress dialog is gone.
        /// </summary>
        private void progressFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DisplaySiteDetails();
        }

        /// <summary>
        /// A refused access shows a message and closes the window through CloseForm; an accepted
        /// one loads site details on a new thread, which DisplaySiteDetails at once posts back to
        /// the UI thread. The flag is stored last in both cases.
        /// </summary>
        private void HandleNnmAccessResponse(NnmAccessResponse msg)
        {
            if (!msg.AuthorizedConnection)
            {
                MessageBox.Show(
                    "Authorization failed! Shutting down application ...",
                    "Unauthorized");
                CloseForm();
            }
            else
            {
                System.Threading.Thread t = new System.Threading.Thread(
                    new System.Threading.ThreadStart(DisplaySiteDetails));
                t.Start();
            }

            AuthorizedConnection = msg.AuthorizedConnection;
        }

        /// <summary>
        /// Must run on the UI thread because it waits on SendWait and writes status labels; calls
        /// from other threads re-post themselves and return. It applies the role's menus, reads the
        /// site config, and either accepts the site and reads its info, or warns that an upgrade is
        /// needed and disconnects.
        /// </summary>
        private void DisplaySiteDetails()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DisplaySiteDetails));
                return;
            }
            #region versions check

            // Role menus are set before any request, so they apply even when the config request
            // gets no reply.
            SetMenuStatus(Userrole);

            NnmTrans ntrans = new NnmTrans(con);
            NnmGetConfig ncfg = new NnmGetConfig();
            NnmConfigReturn nc = ntrans.SendWait(ncfg) as NnmConfigReturn;

            if (nc != null)	// the controller should always return the config, but you never know...
            {
                // The raw config bytes from the reply are parsed through MelderiaConfig. A null reply
                // leaves the status strip empty and shows no message.
                System.IO.MemoryStream m = new System.IO.MemoryStream(nc.config);
                MelderiaConfig c = new MelderiaConfig(m);
                // Only config versions below this fixed threshold are accepted; the version and
                // site number are stored and shown for accepted sites only.
                if (c.Version < 0x10300000000UL)
                {
                    XRT_VERSION = c.Version;

                    tssSiteNumber.Text = "Site Number: " + c.LOCAL_SITE_ID.ToString();

                    // A fresh transaction object carries the second request.
                    ntrans = new NnmTrans(con);
                    NnmMelderiaInfoReq inforeq = new NnmMelderiaInfoReq();
                    NnmMelderiaInfoResp info = ntrans.SendWait(inforeq) as NnmMelderiaInfoResp;


                    // Without an info reply the version label keeps its text and the talkpath
                    // count keeps its old value.
                    if (info != null)
                    {
                        // Example: type number 2 gives "C", 4 gives "R", and 7 gives an empty
                        // string.
                        switch (info.MelderiaVersionTyepNum)
                        {
                            case 0:
                                MelderiaVersionType = Tvt.A.ToString();
                                break;
                            case 1:
                                MelderiaVersionType = Tvt.B.ToString();
                                break;
                            case 2:
                                MelderiaVersionType = Tvt.C.ToString();
                                break;
                            case 3:
                                MelderiaVersionType = Tvt.D.ToString();
                                break;
                            case 4:
                                MelderiaVersionType = Tvt.R.ToString();
                                break;
                            default:
                                MelderiaVersionType = "";
                                break;
                        }

                        AdccMaxTalkpaths = info.AdccNoTalkpaths;

                        // A reboot count of 0 is shown as n/a. Example with 5 reboots: "Number of
                        // site reboots: 5     Site Firmware Version: " followed by the version
                        // from the reply.
                        tssSiteVersion.Text =
                            "Number of site reboots: " + ((info.MelderiaReboots == 0) ?
                              "n/a" : info.MelderiaReboots.ToString()) + "     " +
                            "Site Firmware Version: " + info.GetMelderiaVersion;
                    }
                }
                else
                {
                    MessageBox.Show(this, "Unable to connect. You must upgrade XRT 9000 Configuration Tool before connecting to this XRT 9000 Gateway.", "Connection Error");
                    // This Disconnect closes the child forms and restores the menus but does not
                    // close the window, even in auto-connect mode.
                    Disconnect();
                }
            }
            #endregion
        }
        #endregion NNMMESSAGING HANDLERS

        #region CHILD FORM SEARCH METHODS
        /// <summary>
        /// Enter, character 13, moves focus from the user registration search box to its user list.
        /// </summary>
        private void childSearchBoxUR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                childListUsersUR.Focus();
            }
        }

        /// <summary>
        /// Same as the user registration handler, for the multi-site search box and list.
        /// </summary>
        private void childSearchBoxMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                childListUsersMS.Focus();
            }
        }

        /// <summary>
        /// Forwards each edit to the user registration form's live search while that form is
        /// tracked in ur, then puts focus back on the search box.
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
        /// Same as the user registration handler, forwarding to the multi-site form kept in ms.
        /// </summary>
        private void childSearchBoxMS_TextChanged(object sender, EventArgs e)
        {
            if (ms != null)
            {
                ms.LiveSearch(childSearchBoxMS.Text);
                ((ToolStripTextBox)sender).Focus();
            }
        }
        #endregion CHILD FORM SEARCH METHODS

        #region CHANGE WINDOW STATUS METHODS

        /// <summary>
        /// Bottom-docked panel holding one button per open child form.
        /// </summary>
        FlowLayoutPanel flpWindowButtons;
        /// <summary>
        /// Creates a button labelled with the form's current text and tagged with the form. Callers
        /// store the returned button in the form's Tag, so the form's close handler can find and
        /// remove it; the label does not follow later changes to the form's text.
        /// </summary>
        public Button AddWindowButton(Form f)
        {
            Button b = new Button();
            b.Text = f.Text;
            b.AutoSize = true;
            b.Click += new EventHandler(but_Click);
            b.Tag = f;
            flpWindowButtons.Controls.Add(b);
            return b;
        }

        public void RemoveWindowButton(Button but)
        {
            flpWindowButtons.Controls.Remove(but);
        }

        /// <summary>
        /// Brings a child forward: a minimized or normal form is set to Normal, a maximized one
        /// keeps its state, and then it gets focus. Buttons whose Tag is not a form are ignored.
        /// </summary>
        void but_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;

            if (b.Tag != null &&
                b.Tag is Form)
            {
                Form f = (Form)b.Tag;
                if (f.WindowState != FormWindowState.Maximized) 
                    f.WindowState = FormWindowState.Normal;
                f.Focus();
            }
        }

        /// <summary>
        /// sender is this window, since the handler is attached to its own MdiChildActivate. Any
        /// earlier merge is reverted first, so at most one child's tool strip is merged at a time;
        /// other kinds of child leave toolStrip1 unmerged.
        /// </summary>
        private void Main_MdiChildActivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge(toolStrip1);
            if (((Form)sender).ActiveMdiChild is SollaTra.MultiSite.MelderiaMultiSiteConfigForm)
            {
                ToolStripManager.Merge(((SollaTra.MultiSite.MelderiaMultiSiteConfigForm)((Form)sender).ActiveMdiChild).ChildToolStrip, toolStrip1);
            }
            else if (((Form)sender).ActiveMdiChild is SollaTra.UserReg.UserRegForm)
            {
                ToolStripManager.Merge(((SollaTra.UserReg.UserRegForm)((Form)sender).ActiveMdiChild).ChildToolStrip, toolStrip1);
            }
        }
        #endregion CHANGE WINDOW STATUS METHODS

        #region CONNECTION METHODS

        /// <summary>
        /// Always returns true, so every menu handler guarded by it opens its form.
        /// </summary>
        private bool CheckForOpenSettings()
        {
            return true;
        }

        /// <summary>
        /// Connects with the command-line serial arguments. With the modem flag set they are copied
        /// into modem arguments, the phone number filling both dial number and phone number, and a
        /// modem connection is used; otherwise a plain serial connection is used.
        /// </summary>
        private void AutoConnectSerial()
        {
            if (serialArgs.EnableModem)
            {
                ControllerConnectionModemArgs modemArgs = new ControllerConnectionModemArgs();
                modemArgs.BaudRate = serialArgs.BaudRate;
                modemArgs.PortName = serialArgs.PortName;
                modemArgs.DialNumber = serialArgs.PhoneNumber;
                modemArgs.EnableModem = serialArgs.EnableModem;
                modemArgs.PhoneNumber = serialArgs.PhoneNumber;

                // The modem arguments replace the stored ones, which the assignment shows derive
                // from SerialConnectionArgs; later reconnects start from them.
                serialArgs = modemArgs;
                con = new SollaTra.Connect.SerialModem();
            }
            else
            {
                con = new NnmMessaging.Connections.MelderiaSerialConnection();
            }

            // The status shows the port and baud rate only on success, and only then does
            // SetupConnection start the handshake. Example: "Connected to COM3 at 9600 baudrate".
            if(con.Connect(serialArgs))
            {
                tssStatus.Text = "Connected to " + serialArgs.PortName + " at " + serialArgs.BaudRate.ToString() + " baudrate";
                SetupConnection();
            }
            else
                tssStatus.Text = "Not Connected";
        }

        /// <summary>
        /// In auto-connect mode the menu reconnects with the stored arguments instead of asking;
        /// otherwise the serial dialog makes the connection and the main window takes it over.
        /// </summary>
        private void ConnectSerial()
        {
            if (autoConnectSerial)
                AutoConnectSerial();
            else
            {
                SollaTra.Connect.SerialConnectForm conForm = new SollaTra.Connect.SerialConnectForm();
                if (conForm.ShowDialog(this) == DialogResult.OK)
                {
                    con = conForm.con;
                    SetupConnection();
                    tssStatus.Text = "Connected to " + conForm.args.PortName + " at " + conForm.args.BaudRate.ToString() + " baudrate";
                }
                else
                    tssStatus.Text = "Not Connected";
            }
        }

        /// <summary>
        /// Connects to the command-line host and port and starts the handshake. The host is stored
        /// as the local IP address only when it parses as an IP, so a host name leaves the previous
        /// value in place.
        /// </summary>
        private void AutoConnectSocket()
        {
            con = new NnmMessaging.Connections.MelderiaSocketConnection();
            if (con.Connect(sockArgs))
            {
                tssStatus.Text = "Connected to " + sockArgs.host + " on Port " + sockArgs.port.ToString();
                SetupConnection();
                IPAddress addr = null;

                if (IPAddress.TryParse(sockArgs.host, out addr))
                {
                    localIpAddress = addr;
                }
            }
            else
                tssStatus.Text = "Not Connected";
        }

        /// <summary>
        /// Clears the login flag before a manual connect so the coming challenge response can open
        /// the login dialog. The remembered IPs and ports fill the dialog's lists first and are
        /// written back from those lists after a successful connect.
        /// </summary>
        private void ConnectSocket()
        {
            if (autoConnectSocket)
                AutoConnectSocket();
            else
            {
                LoginFormCurrentlyDisplayed = false;
                SollaTra.Connect.SocketConnectForm conForm = new SollaTra.Connect.SocketConnectForm();
                LoadRecentIpsAndPorts(conForm, pathToRecentIp, pathToRecentPort);

                if (conForm.ShowDialog(this) == DialogResult.OK)
                {
                    con = conForm.scon;
                    SetupConnection();
                    SaveRecentIpsAndPorts(conForm);
                    tssStatus.Text = "Connected to " + conForm.scon.address.ToString() + " on Port " + conForm.scon.port.ToString();
                    localIpAddress = conForm.scon.address;
                }
                else
                    tssStatus.Text = "Not Connected";
            }
        }

        /// <summary>
        /// Subscribes the receive and connection-loss handlers before sending the challenge
        /// connect, so the site's challenge reply reaches con_NnmReceived. It swaps the Connect
        /// menu for Disconnect; RebootSite later reads Connect's visibility as the connected flag.
        /// </summary>
        private void SetupConnection()
        {
            con.NnmReceived += new NnmHandler(con_NnmReceived);
            con.NnmConnectionLoss += new NnmConnectionStatus(con_NnmConnectionLoss);
            connectToolStripMenuItem.Visible = false;
            disconnectToolStripMenuItem1.Visible = true;

            // send NnmChallengeConnect
            NnmChallengeConnect c = new NnmChallengeConnect();
            con.Send(c);
        }

        /// <summary>
        /// Enables or disables the five top-level session menus together; from another thread it
        /// uses Invoke, which waits until the UI thread has applied the change.
        /// </summary>
        private void SetMenuStatus(bool p)
        {
            if (InvokeRequired)
            {
                CallInvokeWithBool cbool = new CallInvokeWithBool(SetMenuStatus);
                Invoke(cbool, new object[] { p });
            }
            else
            {
                settingsToolStripMenuItem.Enabled = p;
                networkToolStripMenuItem.Enabled = p;
                siteControlToolStripMenuItem.Enabled = p;
                realTimeDisplayToolStripMenuItem.Enabled = p;
                airTimeLoggerToolStripMenuItem.Enabled = p;
            }
        }

        /// <summary>
        /// Delegate shape used to marshal the bool-taking methods onto the UI thread.
        /// </summary>
        public delegate void CallInvokeWithBool(bool p);

        /// <summary>
        /// Runs on the UI thread, re-posting itself when raised elsewhere. Disconnect comes before
        /// the message box, so the session is already torn down while the user reads it; an
        /// auto-connected window then closes.
        /// </summary>
        private void con_NnmConnectionLoss()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(con_NnmConnectionLoss));
            }
            else
            {
                Disconnect();
                MessageBox.Show("Connection to the XRT 9000 has been lost", "Connection lost");
                Text = DefaultTitle;
                if (autoConnectSerial || autoConnectSocket)
                    Close();
            }
        }

        /// <summary>
        /// Closes each MDI child: forms implementing IForceClose are asked to force-close, others
        /// are disposed directly. Clearing ur stops the search box handler from forwarding to a
        /// closed form, and the menu items are then reset for the current role.
        /// </summary>
        private void CloseAllForms()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CloseAllForms));
            }
            else
            {
                foreach (Form f in MdiChildren)
                {
                    if (f is IForceClose)
                    {
                        ((IForceClose)f).ForceClose();

                        if (f is SollaTra.UserReg.UserRegForm)
                        {
                            ur = null;
                        }
                    }
                    else
                    {
                        f.Dispose();
                    }
                }

                ResetMenuItems();
            }
        }

        /// <summary>
        /// Overwrites both files with the dialog's current lists, one entry per line; an empty list
        /// leaves an empty file.
        /// </summary>
        private void SaveRecentIpsAndPorts(SollaTra.Connect.SocketConnectForm conForm)
        {
            // save recent IP list to file to restore next time 
            using (StreamWriter w = File.CreateText(pathToRecentIp))
            {
                foreach (string ip in conForm.autoCompleteIpList) w.WriteLine(ip);
                w.Close();
            }

            // save recent port list to file to restore next time
            using (StreamWriter w = File.CreateText(pathToRecentPort))
            {
                foreach (string port in conForm.autoCompletePortList) w.WriteLine(port);
                w.Close();
            }
        }
        /// <summary>
        /// Appends each stored line to the dialog's lists; a missing file is skipped and an empty
        /// line becomes an empty entry.
        /// </summary>
        private void LoadRecentIpsAndPorts(SollaTra.Connect.SocketConnectForm conForm, string pathToRecentIp, string pathToRecentPort)
        {

            // load saved recent IP list from file to resotre
            if (File.Exists(pathToRecentIp))
            {
                using (StreamReader s = File.OpenText(pathToRecentIp))
                {
                    // read for a line at a time till EOF
                    string record;
                    while ((record = s.ReadLine()) != null)
                        conForm.autoCompleteIpList.Add(record);
                    s.Close();
                }
            }

            // load saved recent port list from file to restore
            if (File.Exists(pathToRecentPort))
            {
                using (StreamReader s = File.OpenText(pathToRecentPort))
                {
                    // read for a line at a time till EOF
                    string record;
                    while ((record = s.ReadLine()) != null)
                        conForm.autoCompletePortList.Add(record);
                    s.Close();
                }
            }
        }

        /// <summary>
        /// Tears the session down on the UI thread. The handlers are detached before
        /// con.Disconnect, so the old connection's events no longer reach this form; a new delegate
        /// for the same method and target removes the earlier subscription.
        /// </summary>
        private void Disconnect()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Disconnect));
            }
            else
            {
                if (con != null)
                {
                    con.NnmReceived -= new NnmHandler(con_NnmReceived);
                    con.NnmConnectionLoss -= new NnmConnectionStatus(con_NnmConnectionLoss);
                    con.Disconnect();
                }

                // Both login flags reset so the next connection can log in again.
                LoginFormCurrentlyDisplayed = false;
                AuthorizedConnection = false;

                tssStatus.Text = "Disconnected";
                tssSiteNumber.Text = "";
                tssSiteVersion.Text = "";
                connectToolStripMenuItem.Visible = true;
                disconnectToolStripMenuItem1.Visible = false;
                CloseAllForms();
                // The Disconnect item was just hidden, so this passes false and disables the
                // session menus.
                SetMenuStatus(disconnectToolStripMenuItem1.Visible);
                Text = DefaultTitle;
            }
        }
        #endregion CONNECTION METHODS

        #region RECHARTER REBOOT
        /// <summary>
        /// Reboot with the confirmation prompt shown.
        /// </summary>
        private void RebootSite()
        {
            RebootSite(false);
        }

        /// <summary>
        /// Requires a connection, judged by the hidden Connect item. overrideWarning skips the
        /// prompt and is used when a child form reports rebootNeeded. An acknowledged reboot ends
        /// the session, an auto-connected window also closes, and any other permitted reply offers
        /// a retry.
        /// </summary>
        private void RebootSite(bool overrideWarning)
        {
            if (!connectToolStripMenuItem.Visible)
            {
                if (overrideWarning || ((MessageBox.Show("Warning! You are about to reboot the site.\n\nRebooting will take approximately 2 minutes to complete. Are you sure you want to continue?", "Warning!", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == DialogResult.Yes)))
                {
                    NnmTrans ntrans = new NnmTrans(con);
                    NnmReboot nMResetReq = new NnmReboot();
                    MelderiaNetMsg resp = ntrans.SendWait(nMResetReq);
                    // CheckAccess closes the window on a password Nak and returns false.
                    if (resp != null && CheckAccess(resp))
                    {
                        if (resp is NnmAck)
                        {
                            Disconnect();
                            if (autoConnectSerial || autoConnectSocket) Close();
                        }
                        else
                        {
                            if (!CheckAccess(resp)) { Close(); }
                            else
                            {
                                // Retry calls RebootSite() again, which shows the confirmation
                                // prompt afresh.
                                if (MessageBox.Show("Error: Reboot failed. Retry?", "Error rebooting site", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                    RebootSite();
                            }
                        }
                    }
                    else
                    {
                        // Reached with no reply or a refused access; CheckAccess returns true for
                        // a null reply, so in that case nothing further happens.
                        if (!CheckAccess(resp)) { Close(); }
                    }
                } // answer is YES
            }
            else MessageBox.Show("Error: No connection present.");
        }
        #endregion RECHARTER REBOOT

        #region MISC HELPER METHODS (UTILITY, ETC)

        /// <summary>
        /// if we gained or lost privileges we need to reset menu items
        /// this method to check which items we need to remove and which 
        /// to enable
        /// </summary>
        private void ResetMenuItems()
        {
            // Matching ignores case, and an unrecognized role changes none of the role items. Each
            // case re-enables its items and restores their default text, removing any " (Open)"
            // suffix.
            switch (Userrole.ToLower())
            {
                case "admin":
                    backupToolStripMenuItem.Enabled = true;
                    backupToolStripMenuItem.Text = "&Backup && Restore Utility";
                    dateTimeToolStripMenuItem.Enabled = true;
                    dateTimeToolStripMenuItem.Text = "&Date && Time";
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    realTimeDisplayToolStripMenuItem.Text = "&Real Time Display";
                    statusToolStripMenuItem.Enabled = true;
                    statusToolStripMenuItem.Text = "&Status";
                    oTAFileToolStripMenuItem.Enabled = true;
                    oTAFileToolStripMenuItem.Text = "&OTA File";
                    usersToolStripMenuItem.Enabled = true;
                    usersToolStripMenuItem.Text = "&Users";
                    settingsToolStripMenuItem1.Enabled = true;
                    settingsToolStripMenuItem1.Text = "&Settings";
                    multiSiteToolStripMenuItem.Enabled = true;
                    multiSiteToolStripMenuItem.Text = "&Multisite";
                    firmwareToolStripMenuItem.Enabled = true;
                    firmwareToolStripMenuItem.Text = "&Firmware";
                    userRolesToolStripMenuItem.Enabled = true;
                    userRolesToolStripMenuItem.Text = "&User Roles";
                    eventLogsToolStripMenuItem.Enabled = true;
                    eventLogsToolStripMenuItem.Text = "&Event Log Viewer";
                    poolIDConfigurationToolStripMenuItem.Enabled = true;
                    poolIDConfigurationToolStripMenuItem.Text = "&XRT 9000 User Configuration";
                    break;
                case "manager":
                    backupToolStripMenuItem.Enabled = true;
                    backupToolStripMenuItem.Text = "&Backup && Restore Utility";
                    dateTimeToolStripMenuItem.Enabled = true;
                    dateTimeToolStripMenuItem.Text = "&Date && Time";
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    realTimeDisplayToolStripMenuItem.Text = "&Real Time Display";
                    statusToolStripMenuItem.Enabled = true;
                    statusToolStripMenuItem.Text = "&Status";
                    usersToolStripMenuItem.Enabled = true;
                    usersToolStripMenuItem.Text = "&Users";
                    settingsToolStripMenuItem1.Enabled = true;
                    settingsToolStripMenuItem1.Text = "&Settings";
                    multiSiteToolStripMenuItem.Enabled = true;
                    multiSiteToolStripMenuItem.Text = "&Multisite";
                    eventLogsToolStripMenuItem.Enabled = true;
                    eventLogsToolStripMenuItem.Text = "&Event Log Viewer";
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Text = "&Air Time Logs";
                    break;
                case "monitor":
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    realTimeDisplayToolStripMenuItem.Text = "&Real Time Display";
                    statusToolStripMenuItem.Enabled = true;
                    statusToolStripMenuItem.Text = "&Status";
                    settingsToolStripMenuItem1.Enabled = true;
                    settingsToolStripMenuItem1.Text = "&Settings";
                    multiSiteToolStripMenuItem.Enabled = true;
                    multiSiteToolStripMenuItem.Text = "&Multisite";
                    eventLogsToolStripMenuItem.Enabled = true;
                    eventLogsToolStripMenuItem.Text = "&Event Log Viewer";
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Text = "&Air Time Logs";
                    break;
                case "accountant":
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Text = "&Air Time Logs";
                    clearLogsToolStripMenuItem.Enabled = true;
                    clearLogsToolStripMenuItem.Text = "&Clear Logs";
                    break;
                default:
                    break;

            }
            // Applied for every role, followed by removal of all window buttons; in this file the
            // method runs right after CloseAllForms has closed their forms.
            featuresToolStripMenuItem.Enabled = true;
            featuresToolStripMenuItem.Text = "&Features";
            flpWindowButtons.Controls.Clear();
        }

        /// <summary>
        /// Utility; converts a Java milliseconds time value (milliseconds elapsed since 1/1/1970, please
        /// note that Java stores times in thousands of seconds elapsed since the beginning of the
        /// Unix epoch) to a C# DateTime object
        /// </summary>
        /// <param name="ticks">Java time value (milliseconds since beginning of Unix epoch")</param>
        /// <returns>A C# DateTime object</returns>
        public static DateTime JavaTimeToDateTime(long ticks)
        {
            // Adds the millisecond count as 100-nanosecond ticks (10,000 per millisecond) to the
            // epoch start in UTC. Example: 1,500 gives one and a half seconds after the epoch
            // start, and negative values land before it. ToUniversalTime leaves a value of UTC
            // kind unchanged.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            DateTime javaTime = time.Add(new TimeSpan(ticks * TimeSpan.TicksPerMillisecond)).ToUniversalTime();
            return javaTime;
        }

        /// <summary>
        /// Utility; converts milliseconds (value) to string in hours, minutes, seconds format
        /// Eg: 90000 (ms) returns "1 min 30 sec"
        /// </summary>
        /// <param name="milliseconds">Number of milliseconds</param>
        /// <returns>Returns string of hours, minutes seconds elapsed for value passed in milliseconds.</returns>
        public static string GetElapsedTimeString(long milliseconds)
        {
            // Integer division truncates toward zero: 1,999 ms gives 1 second, which then goes
            // through the seconds overload.
            int sec = (int)(milliseconds / 1000);
            return GetElapsedTimeString(sec);
        }

        /// <summary>
        /// Utility; converts seconds (value) to string in hours, minutes, seconds format
        /// Eg: 190 (sec) returns "3 min 10 sec"
        /// </summary>
        /// <param name="sec">Number of seconds</param>
        /// <returns>Returns string of hours, minutes seconds elapsed for value passed in seconds.</returns>
        public static string GetElapsedTimeString(int sec)
        {
            // Splits into hours, minutes and seconds. Example: 3,725 gives min 62, hour 1, min 2,
            // sec 3725 - 62*60 = 5, so "1 hour 2 min 5 sec". With zero hours the hour part is
            // dropped and with zero minutes as well only seconds remain, so 45 gives "45 sec",
            // while 3,605 still gives "1 hour 0 min 5 sec".
            int min = sec / 60;
            int hour = min / 60;
            min -= hour * 60;
            sec -= (min + (hour * 60)) * 60;

            string ret = "";
            if (hour > 0)
                ret = string.Format("{2} hour {1} min {0} sec", sec.ToString(), min.ToString(), hour.ToString());
            else if (min > 0)
                ret = string.Format("{1} min {0} sec", sec.ToString(), min.ToString());
            else
                ret = string.Format("{0} sec", sec.ToString());
            return ret;
        }

        /// <summary>
        /// Closes the window from any thread by re-posting to the UI thread.
        /// </summary>
        private void CloseForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CloseForm));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Builds the help path by cutting the last folder from CommonAppDataPath and appending the
        /// help file location; for example ...\App\1.0 becomes ...\App\Help Files\Help.html. The
        /// file is opened with Process.Start only if it exists, otherwise the path is shown in an
        /// error.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string openDir = Application.CommonAppDataPath;
            int indexDir = openDir.LastIndexOf("\\");
            string helpFilePath = openDir.Remove(indexDir) + helpFileLocation;
            if (File.Exists(helpFilePath))
            {
                System.Diagnostics.Process.Start(helpFilePath);
            }
            else
            {
                MessageBox.Show("Error: Could not locate help files in location: " + helpFilePath);
            }
        }
        #endregion MISC HELPERS

        #region CHILD FORM CALLS
        /// <summary>
        /// Opens the user ID configuration form sized to the main window minus 165 by 35 pixels and
        /// disables its menu item until the form closes.
        /// </summary>
        private void clientIDConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            poolIDConfigurationToolStripMenuItem.Enabled = false;
            poolIDConfigurationToolStripMenuItem.Text += " (Open)";

            SollaTra.Config.UserIdConfig cic = new SollaTra.Config.UserIdConfig(con);
            cic.FormClosed += new FormClosedEventHandler(cic_FormClosed);
            cic.MdiParent = this;
            cic.Height = this.Height - 165;
            cic.Width = this.Width - 35;
            cic.Tag = AddWindowButton(cic);
            cic.Show();
        }

        /// <summary>
        /// Restores the menu item, removes the form's window button and, if the form asks for it,
        /// reboots without the confirmation prompt.
        /// </summary>
        private void cic_FormClosed(object sender, FormClosedEventArgs e)
        {

            poolIDConfigurationToolStripMenuItem.Enabled = true;
            poolIDConfigurationToolStripMenuItem.Text = "&XRT 9000 User Configuration";

            SollaTra.Config.UserIdConfig form = (SollaTra.Config.UserIdConfig)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (form.rebootNeeded)
                RebootSite(true);

        }

        private void socketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectSocket();
        }

        private void serialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectSerial();
        }

        /// <summary>
        /// Opens the user registration form, keeps it in ur and wires its search box and list to
        /// the main window's search handlers. The menu item stays disabled until UserRegFormClosed
        /// runs.
        /// </summary>
        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                ur = new SollaTra.UserReg.UserRegForm(con);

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
                usersToolStripMenuItem.Text += " (Open)";

                //ToolStripItem1 is used to copy users
                ToolStripItem tsi = menuStrip1.Items[menuStrip1.Items.Count - 4];
                menuStrip1.Items.Remove(tsi);
                menuStrip1.Items.Add(tsi);
            }
        }

        /// <summary>
        /// Reverts the form's tool strip merge, restores the menu item and removes the window
        /// button; ur and the search box subscriptions are left as they are.
        /// </summary>
        private void UserRegFormClosed(object sender, FormClosedEventArgs e)
        {
            ToolStripManager.RevertMerge(toolStrip1, ((SollaTra.UserReg.UserRegForm)sender).ChildToolStrip);
            usersToolStripMenuItem.Enabled = true;
            usersToolStripMenuItem.Text = "&Users";

            Form f = (Form)sender;
            if (f.Tag != null && f.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)f.Tag);
            }
        }

        /// <summary>
        /// Opens the configuration form, passing the advanced-tab flag from the command line.
        /// </summary>
        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                configurationToolStripMenuItem.Enabled = false;
                configurationToolStripMenuItem.Text += " (Open)";

                SollaTra.Config.MelderiaConfigForm ncc = new SollaTra.Config.MelderiaConfigForm(this.con, DisplayAdvancedTab);
                ncc.FormClosed += new FormClosedEventHandler(MelderiaConfigFormClose);
                ncc.MdiParent = this;
                ncc.Height = this.Height - 165;
                ncc.Width = this.Width - 35;
                ncc.Tag = AddWindowButton(ncc);
                ncc.Show();
            }
        }

        /// <summary>
        /// When the form reports rebootNeeded, it is disposed before the site is rebooted without a
        /// prompt.
        /// </summary>
        private void MelderiaConfigFormClose(object sender, FormClosedEventArgs e)
        {
            configurationToolStripMenuItem.Enabled = true;
            configurationToolStripMenuItem.Text = "&Configuration";

            SollaTra.Config.MelderiaConfigForm form = (SollaTra.Config.MelderiaConfigForm)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (form.rebootNeeded)
            {
                form.Dispose();
                RebootSite(true);
            }
        }

        /// <summary>
        /// Opens network settings; both FormClosed and Disposed restore the item and remove the
        /// button, and only the Disposed handler acts on the form's disconnect flag.
        /// </summary>
        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.Config.MelderiaNetConfigForm ncf = new SollaTra.Config.MelderiaNetConfigForm(this.con);
                ncf.Tag = AddWindowButton(ncf);
                ncf.FormClosed += new FormClosedEventHandler(nc_FormClosed);
                ncf.Disposed += new EventHandler(nc_Disposed);
                ncf.MdiParent = this;
                ncf.Show();
                settingsToolStripMenuItem1.Enabled = false;
                settingsToolStripMenuItem1.Text += " (Open)";
            }
        }

        /// <summary>
        /// Runs when the settings form is disposed. If the form set disconnect, the session ends
        /// and an auto-connected window closes; removing a button already removed by FormClosed has
        /// no effect.
        /// </summary>
        private void nc_Disposed(object sender, EventArgs e)
        {
            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = "&Settings";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (((SollaTra.Config.MelderiaNetConfigForm)form).disconnect)
            {
                Disconnect();
                if (autoConnectSerial || autoConnectSocket) Close();
            }
        }

        private void nc_FormClosed(object sender, FormClosedEventArgs e)
        {
            settingsToolStripMenuItem1.Enabled = true;
            settingsToolStripMenuItem1.Text = "&Settings";

            SollaTra.Config.MelderiaNetConfigForm form = (SollaTra.Config.MelderiaNetConfigForm)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Opens the multi-site form, kept in ms, and wires its search box and list the same way as
        /// the user registration form.
        /// </summary>
        private void multiSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if (CheckForOpenSettings())
            {
                ms = new SollaTra.MultiSite.MelderiaMultiSiteConfigForm(this.con);

                ms.Tag = AddWindowButton(ms);

                ms.FormClosed += new FormClosedEventHandler(ms_FormClosed);
                ms.MdiParent = this;
                ms.Show();
                childSearchBoxMS = ms.ChildSearchBox;
                childSearchBoxMS.TextChanged += new EventHandler(childSearchBoxMS_TextChanged);
                childSearchBoxMS.KeyPress += new KeyPressEventHandler(childSearchBoxMS_KeyPress);
                childListUsersMS = ms.ChildListUsers;
                multiSiteToolStripMenuItem.Enabled = false;
                multiSiteToolStripMenuItem.Text += " (Open)";

                //ToolStripItem1 is used to copy users
                ToolStripItem tsi = menuStrip1.Items[menuStrip1.Items.Count - 2];
                menuStrip1.Items.Remove(tsi);
                menuStrip1.Items.Add(tsi);
            }
        }

        /// <summary>
        /// Reverts the tool strip merge before restoring the menu item; a form reporting
        /// rebootNeeded is disposed and the site rebooted without a prompt.
        /// </summary>
        private void ms_FormClosed(object sender, FormClosedEventArgs e)
        {
            ToolStripManager.RevertMerge(toolStrip1, ((SollaTra.MultiSite.MelderiaMultiSiteConfigForm)sender).ChildToolStrip);
            multiSiteToolStripMenuItem.Enabled = true;
            multiSiteToolStripMenuItem.Text = "&Multisite";

            SollaTra.MultiSite.MelderiaMultiSiteConfigForm form = (SollaTra.MultiSite.MelderiaMultiSiteConfigForm)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (form.rebootNeeded)
            {
                form.Dispose();
                RebootSite(true);
            }
        }

        private void rebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebootSite();
        }

        /// <summary>
        /// Opens the firmware form; its close handler ends the session when the form set
        /// disconnect, and an auto-connected window then closes.
        /// </summary>
        private void firmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.Firmware.MelderiaFirmwareForm upf = new SollaTra.Firmware.MelderiaFirmwareForm(con);
                upf.Tag = AddWindowButton(upf);
                upf.FormClosed += new FormClosedEventHandler(ff_FormClosed);
                upf.MdiParent = this;
                upf.Show();
                firmwareToolStripMenuItem.Enabled = false;
                firmwareToolStripMenuItem.Text += " (Open)";
            }
        }

        private void ff_FormClosed(object sender, FormClosedEventArgs e)
        {
            firmwareToolStripMenuItem.Enabled = true;
            firmwareToolStripMenuItem.Text = "&Firmware";

            SollaTra.Firmware.MelderiaFirmwareForm form = (SollaTra.Firmware.MelderiaFirmwareForm)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (form.disconnect)
            {
                Disconnect();
                if (autoConnectSerial || autoConnectSocket) Close();
            }
        }

        /// <summary>
        /// Opens the OTA file upload form and disables its menu item until it closes.
        /// </summary>
        private void oTAFileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.FileUpload.MelderiaOtaFileUpload upf = new SollaTra.FileUpload.MelderiaOtaFileUpload(con);
                upf.Tag = AddWindowButton(upf);
                upf.FormClosed += new FormClosedEventHandler(up_FormClosed);
                upf.MdiParent = this;
                upf.Show();
                oTAFileToolStripMenuItem.Enabled = false;
                oTAFileToolStripMenuItem.Text += " (Open)";
            }
        }

        private void up_FormClosed(object sender, FormClosedEventArgs e)
        {
            oTAFileToolStripMenuItem.Enabled = true;
            oTAFileToolStripMenuItem.Text = "&OTA File";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Shows the About box modally, handing it this window.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm a = new AboutForm(this);
            a.ShowDialog(this);
        }

        /// <summary>
        /// Opens the site status form; the disabled menu item blocks a second copy until
        /// ss_FormClosed runs.
        /// </summary>
        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.SiteStatus.MelderiaSiteStatus formStatus = new SollaTra.SiteStatus.MelderiaSiteStatus(con);
                formStatus.Tag = AddWindowButton(formStatus);
                formStatus.FormClosed += new FormClosedEventHandler(ss_FormClosed);
                formStatus.MdiParent = this;
                formStatus.Show();
                statusToolStripMenuItem.Enabled = false;
                statusToolStripMenuItem.Text += " (Open)";
            }
        }

        private void ss_FormClosed(object sender, FormClosedEventArgs e)
        {
            statusToolStripMenuItem.Enabled = true;
            statusToolStripMenuItem.Text = "&Status";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Opens the real-time display at the same size as the configuration forms.
        /// </summary>
        private void realTimeDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.RealTimeDisplay.MelderiaRealTimeDisplay form = new SollaTra.RealTimeDisplay.MelderiaRealTimeDisplay(con);
                form.Tag = AddWindowButton(form);
                form.FormClosed += new FormClosedEventHandler(rtd_FormClosed);
                form.MdiParent = this;
                form.Height = this.Height - 165;
                form.Width = this.Width - 35;
                form.Show();
                realTimeDisplayToolStripMenuItem.Enabled = false;
                realTimeDisplayToolStripMenuItem.Text += " (Open)";
            }
        }

        private void rtd_FormClosed(object sender, FormClosedEventArgs e)
        {
            realTimeDisplayToolStripMenuItem.Enabled = true;
            realTimeDisplayToolStripMenuItem.Text = "&Real Time Display";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Opens the date and time form, following the same open and close pattern as the other
        /// child forms.
        /// </summary>
        private void dateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.MelderiaDateTime.DateTimeForm form = new SollaTra.MelderiaDateTime.DateTimeForm(con);
                form.Tag = AddWindowButton(form);
                form.FormClosed += new FormClosedEventHandler(tz_FormClosed);
                form.MdiParent = this;
                form.Show();
                dateTimeToolStripMenuItem.Enabled = false;
                dateTimeToolStripMenuItem.Text += " (Open)";
            }
        }

        private void tz_FormClosed(object sender, FormClosedEventArgs e)
        {
            dateTimeToolStripMenuItem.Enabled = true;
            dateTimeToolStripMenuItem.Text = "&Date && Time";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Opens the backup and restore form; if it reports rebootNeeded on close, the site is
        /// rebooted without a prompt.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.Backup.BackupStatus backupStatusForm = new SollaTra.Backup.BackupStatus(con);
                backupStatusForm.Tag = AddWindowButton(backupStatusForm);
                backupStatusForm.FormClosed += new FormClosedEventHandler(bs_FormClosed);
                backupStatusForm.MdiParent = this;
                backupStatusForm.Show();
                backupToolStripMenuItem.Enabled = false;
                backupToolStripMenuItem.Text += " (Open)";
            }
        }

        private void bs_FormClosed(object sender, FormClosedEventArgs e)
        {
            backupToolStripMenuItem.Enabled = true;
            backupToolStripMenuItem.Text = "&Backup && Restore Utility";

            SollaTra.Backup.BackupStatus form = (SollaTra.Backup.BackupStatus)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            if (form.rebootNeeded)
                RebootSite(true);
        }

        /// <summary>
        /// Opens the copy users form; as with network settings, both FormClosed and Disposed
        /// restore the menu item.
        /// </summary>
        private void copyUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.CopyUsers.MelderiaCopyUsers copyUsersForm = new SollaTra.CopyUsers.MelderiaCopyUsers(con);
                copyUsersForm.Tag = AddWindowButton(copyUsersForm);
                copyUsersForm.FormClosed += new FormClosedEventHandler(cu_FormClosed);
                copyUsersForm.Disposed += new EventHandler(cu_Disposed);
                copyUsersForm.MdiParent = this;
                copyUsersForm.Show();
                copyUsersToolStripMenuItem.Enabled = false;
                copyUsersToolStripMenuItem.Text += " (Open)";
            }
        }

        void cu_Disposed(object sender, EventArgs e)
        {
            copyUsersToolStripMenuItem.Enabled = true;
            copyUsersToolStripMenuItem.Text = "Co&py Users";
            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        private void cu_FormClosed(object sender, FormClosedEventArgs e)
        {
            copyUsersToolStripMenuItem.Enabled = true;
            copyUsersToolStripMenuItem.Text = "Co&py Users";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        /// <summary>
        /// Opens an air time logger and starts a save with argument false; the export handler below
        /// differs only in passing true. The menu item is not disabled, so several loggers can be
        /// open at once.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.AirLog.AirLogger al = new SollaTra.AirLog.AirLogger(con);
                al.Tag = AddWindowButton(al);
                al.FormClosed += new FormClosedEventHandler(al_FormClosed);
                al.MdiParent = this;
                al.Show();
                al.AirLoggerSave(false);
            }
        }

        private void al_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
        }

        private void exportToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckForOpenSettings())
            {
                SollaTra.AirLog.AirLogger al = new SollaTra.AirLog.AirLogger(con);
                al.Tag = AddWindowButton(al);
                al.FormClosed += new FormClosedEventHandler(al_FormClosed);
                al.MdiParent = this;
                al.Show();
                al.AirLoggerSave(true);
            }
        }

        /// <summary>
        /// Returns false only for a Nak whose reason is the invalid-password code, after showing
        /// Access Denied and closing the window; every other message, including other Naks and
        /// null, returns true.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool ret = true;
            if (msg is NnmNak)
            {
                if (((NnmNak)msg).nackReason == (byte)NnmNak.NackReason.NackReasonInvalidPassword)
                {
                    MessageBox.Show("Access Denied.");
                    ret = false;
                    Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// After confirmation, sends a clear request and waits. An Ack reports success, any other
        /// permitted reply reports an error, and no reply shows nothing.
        /// </summary>
        private void clearLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("You are about to clear all Air Time Logs. Do you want to continue?", "Warning!", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                NnmTrans ntrans = new NnmTrans(con);
                NnmAirLoggerClear alClear = new NnmAirLoggerClear();
                MelderiaNetMsg resp = ntrans.SendWait(alClear);
                if (resp != null && CheckAccess(resp))
                {
                    if (resp is NnmAck)
                    {
                        MessageBox.Show("Air Time Logs cleared successfully!");
                    }
                    else
                    {
                        MessageBox.Show("Error clearing Air Time Logs");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the user roles manager; unlike most handlers it is not guarded by
        /// CheckForOpenSettings.
        /// </summary>
        private void userRolesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SollaTra.UserRoles.UserRoleManager urm = new SollaTra.UserRoles.UserRoleManager(con);
            urm.Tag = AddWindowButton(urm);
            urm.FormClosed += new FormClosedEventHandler(ur_FormClosed);
            urm.MdiParent = this;
            urm.Show();
            userRolesToolStripMenuItem.Enabled = false;
            userRolesToolStripMenuItem.Text += " (Open)";
        }

        private void ur_FormClosed(object sender, FormClosedEventArgs e)
        {
            userRolesToolStripMenuItem.Enabled = true;
            userRolesToolStripMenuItem.Text = "&User Roles";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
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
        /// A manual disconnect of an auto-connected session also closes the window.
        /// </summary>
        private void disconnectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Disconnect();
            if (autoConnectSerial || autoConnectSocket) Close();
        }

        /// <summary>
        /// Opens the event log viewer; its close handler detaches itself from the form.
        /// </summary>
        private void eventLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SollaTra.EventLogViewer.NewEventViewer ev = new SollaTra.EventLogViewer.NewEventViewer(con);
            ev.Tag = AddWindowButton(ev);
            ev.FormClosed += new FormClosedEventHandler(ev_FormClosed);
            ev.MdiParent = this;
            ev.Show();
            eventLogsToolStripMenuItem.Enabled = false;
            eventLogsToolStripMenuItem.Text += " (Open)";
        }

        private void ev_FormClosed(object sender, FormClosedEventArgs e)
        {
            eventLogsToolStripMenuItem.Enabled = true;
            eventLogsToolStripMenuItem.Text = "&Event Log Viewer";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            form.FormClosed -= new FormClosedEventHandler(ev_FormClosed);
        }

        private void usersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            GenerateUsers();
        }

        private void groupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GenerateGroups();
        }

        /// <summary>
        /// Both generate commands only relabel and show the generate controls in toolStrip1;
        /// btnGenerate_Click picks groups or users from the label text.
        /// </summary>
        private void GenerateGroups()
        {

            lblGenerate.Text = "Number of Groups";
            ShowGenerate();
        }

        private void GenerateUsers()
        {
            lblGenerate.Text = "Number of Users";
            ShowGenerate();
        }

        private void ShowGenerate()
        {
            lblGenerate.Visible = true;
            tbGenerate.Visible = true;
            btnGenerate.Visible = true;
        }

        /// <summary>
        /// Parses the count and, with a connection present, serializes that many new-group or
        /// new-user messages with IDs 1 to n and aliases such as "Group 1" into one buffer, sent
        /// with a single con.Send call. Example: 3 gives IDs 1, 2 and 3. A non-number or a missing
        /// connection sends nothing and leaves the controls visible; a count of 0 or less skips the
        /// loop and sends an empty buffer.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            int quantity = 0;
            if (Int32.TryParse(tbGenerate.Text, out quantity))
            {
                if (con != null)
                {
                    // The branch follows the exact label text set by GenerateGroups or
                    // GenerateUsers; any other text sends nothing but still hides the controls.
                    switch (lblGenerate.Text)
                    {
                        case "Number of Groups":
                            MemoryStream ms = new MemoryStream();
                            for (int i = 1; i <= quantity; i++)
                            {
                                MelderiaGroup group = new MelderiaGroup();
                                group.Id = i;
                                group.Alias = String.Format("Group {0}", i);
                                NnmTrans ntrans = new NnmTrans(con);
                                NnmNewGroup resp = new NnmNewGroup(group);
                                MelderiaNetMsgFactory fac = new MelderiaNetMsgFactory();
                                byte[] temp = fac.PrepMelderiaNetMsg(resp).ToArray();
                                ms.Write(temp, 0, temp.Length);
                            }
                            con.Send(ms.ToArray(), 0, ms.ToArray().Length);
                            MessageBox.Show("Sent request to controller to generate " + quantity + " groups.");
                            break;
                        case "Number of Users":
                            MemoryStream ms2 = new MemoryStream();
                            for (int i = 1; i <= quantity; i++)
                            {
                                MelderiaSu su = new MelderiaSu();
                                su.Id = i;
                                su.Alias = String.Format("User {0}", i);
                                NnmTrans ntrans = new NnmTrans(con);
                                NnmNewUser resp = new NnmNewUser(su);
                                MelderiaNetMsgFactory fac = new MelderiaNetMsgFactory();
                                byte[] temp = fac.PrepMelderiaNetMsg(resp).ToArray();
                                ms2.Write(temp, 0, temp.Length);
                            }
                            con.Send(ms2.ToArray(), 0, ms2.ToArray().Length);
                            MessageBox.Show("Sent request to controller to generate " + quantity + " users.");
                            break;
                    }
                    lblGenerate.Visible = false;
                    tbGenerate.Visible = false;
                    btnGenerate.Visible = false;
                }
            }
        }
        #endregion CHILD FORM CALLS

        //	get the user role for this specific user recived from the user setup
        private string GetUserRole()
        {
            // Asks the site for the role of Username and returns it, or an empty string when no
            // reply arrives.
            string userrole = "";
            NnmTrans nt = new NnmTrans(con);
            NnmSignedUserRoleReq mes = new NnmSignedUserRoleReq(Username);
            MelderiaNetMsg resp = nt.SendWait(mes);
            if (resp != null)
            {
                NnmSignedUserRoleResp msg = resp as NnmSignedUserRoleResp;
                userrole = msg.accessUserRole;
            }
            return userrole;
        }

        /// <summary>
        /// Enables or disables menus for a role, ignoring case; a null role does nothing. Each
        /// known role returns from its case, so the Features line is reached only for roles
        /// matching none of the four cases. Items a case does not mention keep their current state.
        /// </summary>
        private void SetMenuStatus(string ut)
        {
            if (ut == null)
                return;

            switch (ut.ToLower())
            {
                case "admin": //can do everything
                    settingsToolStripMenuItem.Enabled = true;
                    networkToolStripMenuItem.Enabled = true;
                    siteControlToolStripMenuItem.Enabled = true;
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    return;
                case "manager":
                    settingsToolStripMenuItem.Enabled = true;
                    networkToolStripMenuItem.Enabled = true;
                    siteControlToolStripMenuItem.Enabled = true;
                    uploadToolStripMenuItem.Enabled = false;
                    userRolesToolStripMenuItem.Enabled = false;
                    firmwareToolStripMenuItem.Enabled = false;
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    airTimeLogsToolStripMenuItem.Enabled = false;
                    eventLogsToolStripMenuItem.Enabled = true;
                    return;
                case "monitor":
                    settingsToolStripMenuItem.Enabled = true;
                    configurationToolStripMenuItem.Enabled = true;
                    usersToolStripMenuItem.Enabled = false;
                    multiSiteToolStripMenuItem.Enabled = true;
                    dateTimeToolStripMenuItem.Enabled = false;
                    backupToolStripMenuItem.Enabled = false;
                    networkToolStripMenuItem.Enabled = false;
                    siteControlToolStripMenuItem.Enabled = true;
                    rebootToolStripMenuItem.Enabled = false;
                    uploadToolStripMenuItem.Enabled = false;
                    firmwareToolStripMenuItem.Enabled = false;
                    userRolesToolStripMenuItem.Enabled = false;
                    realTimeDisplayToolStripMenuItem.Enabled = true;
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    airTimeLogsToolStripMenuItem.Enabled = false;
                    clearLogsToolStripMenuItem.Enabled = false;
                    eventLogsToolStripMenuItem.Enabled = true;
                    return;
                case "accountant":
                    settingsToolStripMenuItem.Enabled = false;
                    networkToolStripMenuItem.Enabled = false;
                    siteControlToolStripMenuItem.Enabled = false;
                    realTimeDisplayToolStripMenuItem.Enabled = false;
                    airTimeLoggerToolStripMenuItem.Enabled = true;
                    clearLogsToolStripMenuItem.Enabled = true;
                    eventLogsToolStripMenuItem.Enabled = false;
                    return;
            }

            featuresToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Requests the feature list and opens a status form built from it; without a reply an
        /// error is shown and the menu item stays enabled.
        /// </summary>
        private void featuresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NnmTrans nt = new NnmTrans(con);
            NnmFeaturesResp resp = nt.SendWait(new NnmFeaturesReq()) as NnmFeaturesResp;
            if (resp != null)
            {
                FeatureStatus fs = new FeatureStatus(resp.features);
                fs.Tag = AddWindowButton(fs);
                fs.FormClosed += new FormClosedEventHandler(nf_FormClosed);
                fs.MdiParent = this;
                fs.Show();
                featuresToolStripMenuItem.Enabled = false;
                featuresToolStripMenuItem.Text += " (Open)";
            }
            else
            {
                MessageBox.Show("Error getting list of features from XRT 9000...");
            }
        }

        private void nf_FormClosed(object sender, FormClosedEventArgs e)
        {
            featuresToolStripMenuItem.Enabled = true;
            featuresToolStripMenuItem.Text = "&Features";

            Form form = (Form)sender;
            if (form.Tag != null && form.Tag is Button)
            {
                flpWindowButtons.Controls.Remove((Button)form.Tag);
            }
            form.FormClosed -= new FormClosedEventHandler(nf_FormClosed);
        }

        /// <summary>
        /// Opens the change-password form as an owned, non-modal window with the current
        /// credentials; after a successful change the new credentials replace them.
        /// </summary>
        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmChangePassword frm = new FrmChangePassword(con, loginCredentials);
            frm.FormClosed += new FormClosedEventHandler(changePassword_FormClosed);
            frm.Show(this);
        }

        private void changePassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmChangePassword frm = sender as FrmChangePassword;
            if (frm != null && frm.IsSuccessfulChange)
            {
                loginCredentials = frm.NewLoginCredentials;
            }
        }

        /// <summary>
        /// Enables or disables the whole main menu, using Invoke to wait on the UI thread when
        /// called from elsewhere.
        /// </summary>
        public void ToggleMainMenuState(bool isEnable)
        {
            if (InvokeRequired)
            {
                CallInvokeWithBool cbool = new CallInvokeWithBool(ToggleMainMenuState);
                Invoke(cbool, new object[] { isEnable });
            }
            else
            {
                MainMenuStrip.Enabled = isEnable;
            }
        }

        #region DESIGNER
        /// <summary>
        /// Disposes the designer components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, status strip, generate tool strip and window-button panel. At start
        /// the session menus are disabled and Disconnect is hidden; Features, Copy Users, Upload,
        /// User Roles, Real Time Display, Air Time Logs and Generate begin hidden, so enabling them
        /// later does not show them. The form is an MDI container with menuStrip1 as its main menu,
        /// and Load and FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.socketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.multiSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.featuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dateTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.copyUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.poolIDConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oTAFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userRolesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.realTimeDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.airTimeLoggerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.airTimeLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.clearLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.eventLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssSiteNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssSiteVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblGenerate = new System.Windows.Forms.ToolStripLabel();
            this.tbGenerate = new System.Windows.Forms.ToolStripTextBox();
            this.btnGenerate = new System.Windows.Forms.ToolStripButton();
            this.flpWindowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem1,
            this.settingsToolStripMenuItem,
            this.siteControlToolStripMenuItem,
            this.networkToolStripMenuItem,
            this.realTimeDisplayToolStripMenuItem,
            this.airTimeLoggerToolStripMenuItem,
            this.generateToolStripMenuItem,
            this.windowsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1120, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.socketToolStripMenuItem,
            this.serialToolStripMenuItem});
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(75, 24);
            this.connectToolStripMenuItem.Text = "&Connect";
            // 
            // socketToolStripMenuItem
            // 
            this.socketToolStripMenuItem.Name = "socketToolStripMenuItem";
            this.socketToolStripMenuItem.Size = new System.Drawing.Size(122, 24);
            this.socketToolStripMenuItem.Text = "&Socket";
            this.socketToolStripMenuItem.Click += new System.EventHandler(this.socketToolStripMenuItem_Click);
            // 
            // serialToolStripMenuItem
            // 
            this.serialToolStripMenuItem.Name = "serialToolStripMenuItem";
            this.serialToolStripMenuItem.Size = new System.Drawing.Size(122, 24);
            this.serialToolStripMenuItem.Text = "S&erial";
            this.serialToolStripMenuItem.Click += new System.EventHandler(this.serialToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem1
            // 
            this.disconnectToolStripMenuItem1.Name = "disconnectToolStripMenuItem1";
            this.disconnectToolStripMenuItem1.Size = new System.Drawing.Size(94, 24);
            this.disconnectToolStripMenuItem1.Text = "&Disconnect";
            this.disconnectToolStripMenuItem1.Visible = false;
            this.disconnectToolStripMenuItem1.Click += new System.EventHandler(this.disconnectToolStripMenuItem1_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationToolStripMenuItem,
            this.toolStripSeparator13,
            this.usersToolStripMenuItem,
            this.toolStripSeparator12,
            this.multiSiteToolStripMenuItem,
            this.toolStripSeparator11,
            this.featuresToolStripMenuItem,
            this.toolStripSeparator2,
            this.dateTimeToolStripMenuItem,
            this.toolStripSeparator1,
            this.backupToolStripMenuItem,
            this.toolStripSeparator4,
            this.copyUsersToolStripMenuItem,
            this.toolStripSeparator14,
            this.poolIDConfigurationToolStripMenuItem});
            this.settingsToolStripMenuItem.Enabled = false;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(74, 24);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.configurationToolStripMenuItem.Text = "&Configuration";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(265, 6);
            this.toolStripSeparator13.Visible = false;
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.usersToolStripMenuItem.Text = "&Users";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(265, 6);
            this.toolStripSeparator12.Visible = false;
            // 
            // multiSiteToolStripMenuItem
            // 
            this.multiSiteToolStripMenuItem.Name = "multiSiteToolStripMenuItem";
            this.multiSiteToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.multiSiteToolStripMenuItem.Text = "&Multisite";
            this.multiSiteToolStripMenuItem.Click += new System.EventHandler(this.multiSiteToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(265, 6);
            this.toolStripSeparator11.Visible = false;
            // 
            // featuresToolStripMenuItem
            // 
            this.featuresToolStripMenuItem.Name = "featuresToolStripMenuItem";
            this.featuresToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.featuresToolStripMenuItem.Text = "&Features";
            this.featuresToolStripMenuItem.Visible = false;
            this.featuresToolStripMenuItem.Click += new System.EventHandler(this.featuresToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(265, 6);
            // 
            // dateTimeToolStripMenuItem
            // 
            this.dateTimeToolStripMenuItem.Name = "dateTimeToolStripMenuItem";
            this.dateTimeToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.dateTimeToolStripMenuItem.Text = "&Date && Time";
            this.dateTimeToolStripMenuItem.Click += new System.EventHandler(this.dateTimeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(265, 6);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.backupToolStripMenuItem.Text = "&Backup && Restore Utility";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(265, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // copyUsersToolStripMenuItem
            // 
            this.copyUsersToolStripMenuItem.Enabled = false;
            this.copyUsersToolStripMenuItem.Name = "copyUsersToolStripMenuItem";
            this.copyUsersToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.copyUsersToolStripMenuItem.Text = "Co&py Users";
            this.copyUsersToolStripMenuItem.Visible = false;
            this.copyUsersToolStripMenuItem.Click += new System.EventHandler(this.copyUsersToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(265, 6);
            // 
            // poolIDConfigurationToolStripMenuItem
            // 
            this.poolIDConfigurationToolStripMenuItem.Name = "poolIDConfigurationToolStripMenuItem";
            this.poolIDConfigurationToolStripMenuItem.Size = new System.Drawing.Size(268, 24);
            this.poolIDConfigurationToolStripMenuItem.Text = "&XRT 9000 User Configuration";
            this.poolIDConfigurationToolStripMenuItem.Click += new System.EventHandler(this.clientIDConfigurationToolStripMenuItem_Click);
            // 
            // siteControlToolStripMenuItem
            // 
            this.siteControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rebootToolStripMenuItem,
            this.toolStripSeparator3,
            this.uploadToolStripMenuItem,
            this.firmwareToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.userRolesToolStripMenuItem,
            this.changePasswordToolStripMenuItem});
            this.siteControlToolStripMenuItem.Enabled = false;
            this.siteControlToolStripMenuItem.Name = "siteControlToolStripMenuItem";
            this.siteControlToolStripMenuItem.Size = new System.Drawing.Size(99, 24);
            this.siteControlToolStripMenuItem.Text = "S&ite Control";
            // 
            // rebootToolStripMenuItem
            // 
            this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
            this.rebootToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.rebootToolStripMenuItem.Text = "&Reboot";
            this.rebootToolStripMenuItem.Click += new System.EventHandler(this.rebootToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oTAFileToolStripMenuItem});
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.uploadToolStripMenuItem.Text = "U&pload";
            this.uploadToolStripMenuItem.Visible = false;
            // 
            // oTAFileToolStripMenuItem
            // 
            this.oTAFileToolStripMenuItem.Name = "oTAFileToolStripMenuItem";
            this.oTAFileToolStripMenuItem.Size = new System.Drawing.Size(134, 24);
            this.oTAFileToolStripMenuItem.Text = "&OTA File";
            this.oTAFileToolStripMenuItem.Click += new System.EventHandler(this.oTAFileToolStripMenuItem_Click_1);
            // 
            // firmwareToolStripMenuItem
            // 
            this.firmwareToolStripMenuItem.Name = "firmwareToolStripMenuItem";
            this.firmwareToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.firmwareToolStripMenuItem.Text = "&Firmware";
            this.firmwareToolStripMenuItem.Click += new System.EventHandler(this.firmwareToolStripMenuItem_Click);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.statusToolStripMenuItem.Text = "&Status";
            this.statusToolStripMenuItem.Click += new System.EventHandler(this.statusToolStripMenuItem_Click);
            // 
            // userRolesToolStripMenuItem
            // 
            this.userRolesToolStripMenuItem.Name = "userRolesToolStripMenuItem";
            this.userRolesToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.userRolesToolStripMenuItem.Text = "&User Roles";
            this.userRolesToolStripMenuItem.Visible = false;
            this.userRolesToolStripMenuItem.Click += new System.EventHandler(this.userRolesToolStripMenuItem_Click);
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.changePasswordToolStripMenuItem.Text = "&Change Password";
            this.changePasswordToolStripMenuItem.Click += new System.EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // networkToolStripMenuItem
            // 
            this.networkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem1});
            this.networkToolStripMenuItem.Enabled = false;
            this.networkToolStripMenuItem.Name = "networkToolStripMenuItem";
            this.networkToolStripMenuItem.Size = new System.Drawing.Size(77, 24);
            this.networkToolStripMenuItem.Text = "&Network";
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Size = new System.Drawing.Size(131, 24);
            this.settingsToolStripMenuItem1.Text = "&Settings";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click);
            // 
            // realTimeDisplayToolStripMenuItem
            // 
            this.realTimeDisplayToolStripMenuItem.Enabled = false;
            this.realTimeDisplayToolStripMenuItem.Name = "realTimeDisplayToolStripMenuItem";
            this.realTimeDisplayToolStripMenuItem.Size = new System.Drawing.Size(140, 24);
            this.realTimeDisplayToolStripMenuItem.Text = "&Real Time Display";
            this.realTimeDisplayToolStripMenuItem.Visible = false;
            this.realTimeDisplayToolStripMenuItem.Click += new System.EventHandler(this.realTimeDisplayToolStripMenuItem_Click);
            // 
            // airTimeLoggerToolStripMenuItem
            // 
            this.airTimeLoggerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.airTimeLogsToolStripMenuItem,
            this.toolStripSeparator9,
            this.eventLogsToolStripMenuItem});
            this.airTimeLoggerToolStripMenuItem.Enabled = false;
            this.airTimeLoggerToolStripMenuItem.Name = "airTimeLoggerToolStripMenuItem";
            this.airTimeLoggerToolStripMenuItem.Size = new System.Drawing.Size(52, 24);
            this.airTimeLoggerToolStripMenuItem.Text = "&Logs";
            // 
            // airTimeLogsToolStripMenuItem
            // 
            this.airTimeLogsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator5,
            this.exportToToolStripMenuItem,
            this.toolStripSeparator6,
            this.clearLogsToolStripMenuItem});
            this.airTimeLogsToolStripMenuItem.Name = "airTimeLogsToolStripMenuItem";
            this.airTimeLogsToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
            this.airTimeLogsToolStripMenuItem.Text = "&Air Time Logs";
            this.airTimeLogsToolStripMenuItem.Visible = false;
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.saveAsToolStripMenuItem.Text = "Save &As ...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // exportToToolStripMenuItem
            // 
            this.exportToToolStripMenuItem.Name = "exportToToolStripMenuItem";
            this.exportToToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.exportToToolStripMenuItem.Text = "E&xport to ...";
            this.exportToToolStripMenuItem.Click += new System.EventHandler(this.exportToToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            // 
            // clearLogsToolStripMenuItem
            // 
            this.clearLogsToolStripMenuItem.Name = "clearLogsToolStripMenuItem";
            this.clearLogsToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.clearLogsToolStripMenuItem.Text = "&Clear Logs";
            this.clearLogsToolStripMenuItem.Click += new System.EventHandler(this.clearLogsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(189, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // eventLogsToolStripMenuItem
            // 
            this.eventLogsToolStripMenuItem.Name = "eventLogsToolStripMenuItem";
            this.eventLogsToolStripMenuItem.Size = new System.Drawing.Size(192, 24);
            this.eventLogsToolStripMenuItem.Text = "&Event Log Viewer";
            this.eventLogsToolStripMenuItem.Click += new System.EventHandler(this.eventLogsToolStripMenuItem_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersToolStripMenuItem1,
            this.groupsToolStripMenuItem});
            this.generateToolStripMenuItem.Enabled = false;
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Size = new System.Drawing.Size(81, 24);
            this.generateToolStripMenuItem.Text = "Generate";
            this.generateToolStripMenuItem.Visible = false;
            // 
            // usersToolStripMenuItem1
            // 
            this.usersToolStripMenuItem1.Name = "usersToolStripMenuItem1";
            this.usersToolStripMenuItem1.Size = new System.Drawing.Size(125, 24);
            this.usersToolStripMenuItem1.Text = "Users";
            this.usersToolStripMenuItem1.Click += new System.EventHandler(this.usersToolStripMenuItem1_Click);
            // 
            // groupsToolStripMenuItem
            // 
            this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
            this.groupsToolStripMenuItem.Size = new System.Drawing.Size(125, 24);
            this.groupsToolStripMenuItem.Text = "Groups";
            this.groupsToolStripMenuItem.Click += new System.EventHandler(this.groupsToolStripMenuItem_Click);
            // 
            // windowsToolStripMenuItem
            // 
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.toolStripSeparator7,
            this.tileHorizontallyToolStripMenuItem,
            this.toolStripSeparator8,
            this.tileVerticallyToolStripMenuItem});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.windowsToolStripMenuItem.Size = new System.Drawing.Size(82, 24);
            this.windowsToolStripMenuItem.Text = "&Windows";
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(187, 24);
            this.cascadeToolStripMenuItem.Text = "&Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(184, 6);
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.tileHorizontallyToolStripMenuItem.Size = new System.Drawing.Size(187, 24);
            this.tileHorizontallyToolStripMenuItem.Text = "Tile &Horizontally";
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontallyToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(184, 6);
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(187, 24);
            this.tileVerticallyToolStripMenuItem.Text = "Tile &Vertically";
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripSeparator10,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(136, 24);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(133, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(136, 24);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssStatus,
            this.tssSiteNumber,
            this.tssSiteVersion});
            this.statusStrip1.Location = new System.Drawing.Point(0, 608);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1120, 25);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssStatus
            // 
            this.tssStatus.Name = "tssStatus";
            this.tssStatus.Size = new System.Drawing.Size(109, 20);
            this.tssStatus.Text = "Not Connected";
            // 
            // tssSiteNumber
            // 
            this.tssSiteNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tssSiteNumber.Name = "tssSiteNumber";
            this.tssSiteNumber.Size = new System.Drawing.Size(991, 20);
            this.tssSiteNumber.Spring = true;
            // 
            // tssSiteVersion
            // 
            this.tssSiteVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tssSiteVersion.Name = "tssSiteVersion";
            this.tssSiteVersion.Size = new System.Drawing.Size(0, 20);
            this.tssSiteVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblGenerate,
            this.tbGenerate,
            this.btnGenerate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 28);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1120, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lblGenerate
            // 
            this.lblGenerate.Name = "lblGenerate";
            this.lblGenerate.Size = new System.Drawing.Size(120, 24);
            this.lblGenerate.Text = "Number of Users";
            this.lblGenerate.Visible = false;
            // 
            // tbGenerate
            // 
            this.tbGenerate.Name = "tbGenerate";
            this.tbGenerate.Size = new System.Drawing.Size(132, 27);
            this.tbGenerate.Visible = false;
            // 
            // btnGenerate
            // 
            this.btnGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerate.Image")));
            this.btnGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(73, 24);
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Visible = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // flpWindowButtons
            // 
            this.flpWindowButtons.AutoSize = true;
            this.flpWindowButtons.BackColor = System.Drawing.Color.White;
            this.flpWindowButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpWindowButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpWindowButtons.Location = new System.Drawing.Point(0, 604);
            this.flpWindowButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpWindowButtons.Name = "flpWindowButtons";
            this.flpWindowButtons.Size = new System.Drawing.Size(1120, 4);
            this.flpWindowButtons.TabIndex = 7;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 633);
            this.Controls.Add(this.flpWindowButtons);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GARLEVIK™ Connect Plus XRT 9000 Configuration Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion DESIGNER

    }
}

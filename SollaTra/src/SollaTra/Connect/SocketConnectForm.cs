/*
 * Load copies the recent hosts and ports into both the dropdowns and their autocompletion, then
 * prefills the first of each, or defaultPort when no port is stored. A Connect click checks the
 * host and port, opens a new socket connection under a wait cursor and treats any exception as a
 * failed connect. On failure the error label shows the host and port and the dialog stays open. On
 * success the connection is kept in scon and the host and port move to the front of the recent
 * lists before the dialog closes.
 */
using System;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace SollaTra.Connect
{
    /// <summary>
    /// Connect > Socket: asks for the site's host and port, offering the recent ones, and opens
    /// the socket connection. The dialog closes with OK only once the connection is open.
    /// </summary>
    public partial class SocketConnectForm : Form
    {
        /// <summary>
        /// Recent hosts and ports, most recent first; the caller fills them before showing the
        /// dialog and saves them after OK.
        /// </summary>
        public AutoCompleteStringCollection autoCompleteIpList = new AutoCompleteStringCollection();
        /// <summary>
        /// Holds port numbers as text, matching the port.ToString() that MoveToTop stores.
        /// </summary>
        public AutoCompleteStringCollection autoCompletePortList = new AutoCompleteStringCollection();

        /// <summary>
        /// The open connection after OK.
        /// </summary>
        public MelderiaSocketConnection scon;

        private NetMsgFactory msgFac;
        /// <summary>
        /// Used only when autoCompletePortList is empty.
        /// </summary>
        private int defaultPort;

        public SocketConnectForm(NetMsgFactory msgFac, int defaultPort)
        {
            InitializeComponent();
            this.msgFac = msgFac;
            this.defaultPort = defaultPort;
        }

        private void SocketConnectForm_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
            foreach (string ip in autoCompleteIpList)
            {
                cbHost.Items.Add(ip);
            }
            foreach (string port in autoCompletePortList)
            {
                cbPort.Items.Add(port);
            }
            cbHost.AutoCompleteCustomSource = autoCompleteIpList;
            cbPort.AutoCompleteCustomSource = autoCompletePortList;
            cbHost.Text = autoCompleteIpList.Count > 0 ? autoCompleteIpList[0] : "";
            // For example, an empty port list with defaultPort 4000 shows "4000".
            cbPort.Text = autoCompletePortList.Count > 0 ? autoCompletePortList[0] : defaultPort.ToString();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            string host = cbHost.Text.Trim();
            int port;
            if (host.Length == 0)
            {
                lblError.Text = Lang.Get("@SocketConnectForm_KEY_1");
                return;
            }
            // Accepts only 1 to 65535, so "0", "70000" or "abc" are rejected.
            if (!int.TryParse(cbPort.Text.Trim(), out port) || port < 1 || port > 65535)
            {
                lblError.Text = Lang.Get("@SocketConnectForm_KEY_2");
                return;
            }

            MelderiaSocketConnectionArgs args = new MelderiaSocketConnectionArgs();
            args.Host = host;
            args.Port = port;
            MelderiaSocketConnection connection = new MelderiaSocketConnection(msgFac);
            bool connected = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                connected = connection.Connect(args);
            }
            catch (Exception)
            {
                // The exception's message is dropped; the error text shows only host and port.
                connected = false;
            }
            Cursor = Cursors.Default;

            if (!connected)
            {
                lblError.Text = string.Format(Lang.Get("@SocketConnectForm_KEY_3"), host, port);
                return;
            }

            scon = connection;
            // Runs only after a successful connect, so failed hosts never enter the recent lists.
            MoveToTop(autoCompleteIpList, host);
            MoveToTop(autoCompletePortList, port.ToString());
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Remove then insert at 0 keeps each entry once: [a, b, c] with b gives [b, a, c], and a
        /// new d gives [d, a, b, c]. The lists are not capped here.
        /// </summary>
        private static void MoveToTop(AutoCompleteStringCollection list, string entry)
        {
            list.Remove(entry);
            list.Insert(0, entry);
        }
    }
}

/*
 * Load fills the port list from the ports the system reports, selects the first one if there is
 * any, and shows the baud rate held in args. A Connect click checks the typed port name and baud
 * rate, then opens a new serial connection under a wait cursor and turns any exception into a
 * reason text. On failure the error label names the port and reason and the dialog stays open. The
 * caller reads con and args once ShowDialog returns OK.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace SollaTra.Connect
{
    /// <summary>
    /// Connect > Serial: asks for the serial port and baud rate and opens the serial connection.
    /// The dialog closes with OK only once the port is open.
    /// </summary>
    public partial class SerialConnectForm : Form
    {
        /// <summary>
        /// The open connection after OK.
        /// </summary>
        public MelderiaConnection con;

        /// <summary>
        /// The port and baud rate the connection was opened with.
        /// </summary>
        public MelderiaSerialConnectionArgs args = new MelderiaSerialConnectionArgs();

        private NetMsgFactory msgFac;

        public SerialConnectForm(NetMsgFactory msgFac)
        {
            InitializeComponent();
            this.msgFac = msgFac;
        }

        private void SerialConnectForm_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
            cbPortName.Items.AddRange(SerialPort.GetPortNames());
            if (cbPortName.Items.Count > 0)
            {
                cbPortName.SelectedIndex = 0;
            }
            // Shows whatever BaudRate args holds, so a caller can preset args before showing the
            // dialog to choose the starting rate.
            cbBaudRate.Text = args.BaudRate.ToString();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            string portName = cbPortName.Text.Trim();
            int baudRate;
            if (portName.Length == 0)
            {
                lblError.Text = Lang.Get("@SerialConnectForm_KEY_1");
                return;
            }
            // The combo box is editable, so any text can arrive here; non-numbers, values beyond
            // int range, zero and negatives are rejected.
            if (!int.TryParse(cbBaudRate.Text.Trim(), out baudRate) || baudRate <= 0)
            {
                lblError.Text = Lang.Get("@SerialConnectForm_KEY_2");
                return;
            }

            // A fresh args object keeps the public args field unchanged unless the connection
            // succeeds.
            MelderiaSerialConnectionArgs serialArgs = new MelderiaSerialConnectionArgs();
            serialArgs.PortName = portName;
            serialArgs.BaudRate = baudRate;
            MelderiaSerialConnection connection = new MelderiaSerialConnection(msgFac);
            // Stays empty when Connect returns false without throwing, leaving the message's
            // reason part blank.
            string reason = "";
            bool connected = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                connected = connection.Connect(serialArgs);
            }
            catch (Exception ex)
            {
                reason = ex.Message;
            }
            // Every exception is caught above, so the cursor is reset whether Connect fails or
            // throws.
            Cursor = Cursors.Default;

            if (!connected)
            {
                lblError.Text = string.Format(Lang.Get("@SerialConnectForm_KEY_3"), portName, reason);
                return;
            }

            con = connection;
            args = serialArgs;
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A Windows Forms dialog that reads a site's configuration over a MelderiaConnection, lets the
 * user edit it, and writes it back. When the form is shown it asks the site, in turn, for the ADCC
 * configuration, the main configuration, every site record and the SNMP trap file. It fills the
 * controls from these and takes text snapshots. After that, every text box or check box change
 * compares a fresh snapshot with the stored one to set the dirty state and whether a reboot is
 * pending. Saving validates the fields, copies the controls back into the configuration objects,
 * sends them, then deletes, re-creates or saves site records as the site and network identity
 * require.
 */
using System;
using System.Windows.Forms;
using NnmMessaging.Connections;
using NnmMessaging;
using NnmMessaging.Adcc;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using XrtConfigurationTool;
namespace SollaTra.Config {
    public partial class MelderiaConfigForm : System.Windows.Forms.Form, IForceClose {
        /// <summary>
        /// The configuration being edited. It starts as a default instance, whose FQWT dimensions
        /// size the grid built at Load. FormLoadConfig replaces it with the one decoded from the
        /// site, and UpdateModel writes into it before it is sent.
        /// </summary>
        private MelderiaConfig con = new MelderiaConfig();
        /// <summary>
        /// The ADCC part of the configuration. It is filled by decoding the site's reply and saved
        /// with its own message before the main configuration.
        /// </summary>
        private AdccConfiguration adccConfig = new AdccConfiguration();
        private enum RecordStatus { Clean, Dirty };
        /// <summary>
        /// Dirty while the controls differ from the last snapshot. FormClosing asks about unsaved
        /// changes only when this is not Clean.
        /// </summary>
        private RecordStatus rs = RecordStatus.Clean;
        /// <summary>
        /// Snapshot from GetConfigString, taken after loading and again after each successful save.
        /// CheckConfigDirty compares the live string with it.
        /// </summary>
        private string configDirty = "";
        /// <summary>
        /// Snapshot of the network fields from GetNetworkSettings. It is taken only in UpdateView,
        /// so it keeps the loaded values even after a save.
        /// </summary>
        private string netDirty = "";
        /// <summary>
        /// The arbitration time text as loaded. UpdateModel takes the advanced tab's box only when
        /// its text has moved away from this value.
        /// </summary>
        private string overrideArbTime = "";
        /// <summary>
        /// The CIRC interval text as loaded, used like overrideArbTime to decide whether the
        /// advanced override box wins in UpdateModel.
        /// </summary>
        private string overrideCirc = "";
        /// <summary>
        /// Thirty BSI schedule boxes, filled by LoadBsiControls. Indexes 0 to 14 hold the repeater
        /// minutes and 15 to 29 the intervals.
        /// </summary>
        private Control[] bsiCol = new Control[30];
        /// <summary>
        /// Cleared when the site refuses access. That suppresses the retry prompt and makes
        /// FormLoadConfig close the form.
        /// </summary>
        private Boolean acessUserRole = true;
        /// <summary>
        /// Read once when the form is created. A role of "monitor", in any letter case, makes
        /// FormLoadConfig set the form read-only before loading.
        /// </summary>
        private string ConfigFormUserRole = Main.Userrole;
        /// <summary>
        /// Count of SNMP target boxes on the form, starting at 1 for txtSnmpIpAddress.
        /// AddNewSnmpEntry uses it to place the next box.
        /// </summary>
        private int numSnmpIps = 1;
        /// <summary>
        /// Connection used for every request. FormLoadConfig closes the form when it is null.
        /// </summary>
        private MelderiaConnection c;
        /// <summary>
        /// Set while the network settings differ from the ones loaded; the caller reboots the site
        /// when it is still set after the form closes.
        /// </summary>
        public bool rebootNeeded = false;
        /// <summary>
        /// Every site record the site returned, parsed in FormLoadConfig and used to find the local
        /// record on load and on save.
        /// </summary>
        private List<MelderiaSite> srecs = new List<MelderiaSite>();
        /// <summary>
        /// The record whose SiteId equals con.LOCAL_SITE_ID. UpdateView finds it, and btnSave_Click
        /// looks it up again.
        /// </summary>
        private MelderiaSite localSite = null;
        /// <summary>
        /// Set by UpdateModel only when this save switches airtime collection from off to on. The
        /// save then clears the network's airtime data first.
        /// </summary>
        private bool airtimeCollectionEnabled = false;
        private bool showAdvenceConfigAllow = false;
        private string advancePassword;
        /// <summary>
        /// Queue weight and rate boxes, indexed exactly like con.FQWT and built at Load.
        /// </summary>
        private TextBox[,,] fqwtCol;
        /// <summary>
        /// Removing the advanced tab here also means SetupHooks later skips the tab selection
        /// handler, because it checks whether tabPage2 is still present.
        /// </summary>
        public MelderiaConfigForm(MelderiaConnection c, bool ShowAdvancedTab) {
            InitializeComponent();
            if (!ShowAdvancedTab)
            {
                ConfigTabs.TabPages.Remove(tabPage2);
            }
            this.c = c;
        }
        /// <summary>
        /// Runs before Shown, so the FQWT boxes exist by the time UpdateView writes into them.
        /// </summary>
        private void MelderiaConfigForm_Load(object sender, EventArgs e) {
            SetupFqwtControlArray();
        }

        /// <summary>
        /// The order matters. The BSI boxes must be found before UpdateView writes into them, and
        /// the change hooks come last so filling the controls does not count as an edit. Loading
        /// here rather than at Load also means Visible is true, so FormLoadConfig can show its
        /// prompts.
        /// </summary>
        private void MelderiaConfig_Shown(object sender, EventArgs e) {
            LoadBsiControls();
            FormLoadConfig();
            SetupHooks();
        }
        /// <summary>
        /// Treats a NAK with reason code 12 as a refusal: it tells the user, closes the form and
        /// returns false. Any other reply, including null, returns true.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            bool access = true;
            if (msg is NnmNak && ((NnmNak)msg).NakReasonCode == 12)
            {
                MessageBox.Show("Access Denied.");
                access = false;
                Close();
            }
            return access;
        }
        private void FormLoadConfig() {
            if (ConfigFormUserRole.ToLower() == "monitor")
            {
                SetReadOnly();
            }
            if (c != null) {
                bool error = false;
                // Four requests follow, each on a fresh NnmTrans: the ADCC configuration, the main
                // configuration, every site record and the SNMP trap file. A failed ADCC request
                // is remembered in error but does not stop the others.
                NnmTrans t = new NnmTrans(c);
                AnmAdccConfigurationReq adccMsg = new AnmAdccConfigurationReq();
                AnmAdccConfigurationReturn adccRet = t.SendWait(adccMsg) as AnmAdccConfigurationReturn;
                if (adccRet != null)
                {
                    MemoryStream ms = new MemoryStream(adccRet.config);
                    adccConfig.Decode(ms);
                }
                else
                {
                    error = true;
                }
                t = new NnmTrans(c);
                NnmGetConfig getc = new NnmGetConfig();
                MelderiaNetMsg retc = t.SendWait(getc);
                // CheckAccess runs only for a non-null reply. A refusal therefore closes the form
                // here and skips the site and SNMP requests.
                if (retc != null && CheckAccess(retc))
                {
                    if (retc is NnmConfigReturn)
                    {
                        NnmConfigReturn cfg = (NnmConfigReturn)retc;
                        t = new NnmTrans(c);
                        t.SatisfyTimerOnMsgType = 33;
                        NnmGetSite gets = new NnmGetSite();
                        // ALL_SITES asks for every site record rather than the one with a given
                        // UID.
                        gets.UID.val = NnmGetSite.ALL_SITES;
                        NnmSiteReturn ret = t.SendWait(gets) as NnmSiteReturn;
                        if (ret != null)
                        {
                            // The configuration is decoded only after the site list has arrived.
                            // When the site request fails, con keeps its previous value.
                            MemoryStream ms = new MemoryStream(cfg.config);
                            con = new MelderiaConfig(ms);
                            srecs = MelderiaSite.ParseRecords(ret.recs);
                            t = new NnmTrans(c);
                            t.SatisfyTimerOnMsgType = 128;
                            NnmSnmpReq snmpReq = new NnmSnmpReq();
                            NnmSnmpResp snmpRet = t.SendWait(snmpReq) as NnmSnmpResp;
                            if (snmpRet != null)
                            {
                                // UnpackageSnmpFile throws on a line without a space. The catch
                                // then skips enabling the group, which keeps its earlier Enabled
                                // state, and loading continues.
                                try
                                {
                                    UnpackageSnmpFile(snmpRet.filePackage);
                                    gbSnmp.Enabled = true;
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                // With no SNMP reply the group is disabled, and btnSave_Click then
                                // sends no SNMP save.
                                gbSnmp.Enabled = false;
                            }
                            // UpdateView returns false when filling any control threw, and that
                            // counts as a failed load.
                            if (!UpdateView())
                            {
                                error = true;
                            }
                        }
                        else
                        {
                            error = true;
                        }
                    }
                }
                else
                {
                    // A null reply passes CheckAccess, so only a refusal NAK clears acessUserRole.
                    // In either case loading has failed.
                    if (!CheckAccess(retc))
                    {
                        acessUserRole = false;
                    }
                    error = true;
                }
                // The prompt appears only while the form is on screen. Retry runs the whole
                // sequence again from the ADCC request, and the outer call returns so it does not
                // close the reloaded form.
                if (Visible) {
                    if (error && acessUserRole && MessageBox.Show("There was an error while loading configuration. Retry?", "Error loading configuration", MessageBoxButtons.RetryCancel) == DialogResult.Retry) {
                        FormLoadConfig();
                        return;
                    }
                }
                // A failed or refused load never leaves the form open: the user either chose
                // Cancel or was refused.
                if (error || !acessUserRole) {
                    Close();
                    return;
                }
            } else {
                // With no connection there is nothing to load, so the form closes, showing the
                // message first only when visible.
                if (Visible) {
                    MessageBox.Show("Error: No connection present.");
                }
                Close();
            }
        }

        /// <summary>
        /// Sends the current trap targets as one packaged file. Only a null or non-ack reply is
        /// reported to the user.
        /// </summary>
        private void SendSnmpSave()
        {
            NnmTrans t = new NnmTrans(c);
            NnmSnmpSave save = new NnmSnmpSave();
            save.filePackage = PackageSnmpFile();
            NnmAck ret = t.SendWait(save) as NnmAck;
            if (ret == null)
            {
                MessageBox.Show("There was an error saving SNMP information!");
            }
        }

        /// <summary>
        /// Builds the trap file from every non-empty text box in the SNMP group, one ASCII line per
        /// box: "trap2sink", the address, then COMMUNITY_PLACEHOLDER and a newline. Two filled
        /// boxes give two lines. Empty boxes add nothing, and with no filled box the result is an
        /// empty array.
        /// </summary>
        private byte[] PackageSnmpFile()
        {
            MemoryStream ms = new MemoryStream();
            List<string> ips = new List<string>();
            foreach (object o in gbSnmp.Controls)
            {
                if (o is TextBox && ((TextBox)o).TextLength > 0)
                {
                    ips.Add(((TextBox)o).Text);
                }
            }
            foreach(string ip in ips)
            {
                string s = String.Format("trap2sink {0} COMMUNITY_PLACEHOLDER\n", ip);
                byte[] b = Encoding.ASCII.GetBytes(s);
                ms.Write(b, 0, b.Length);
            }
            return ms.ToArray();
        }
        
        
        /// <summary>
        /// Reverses PackageSnmpFile. The second space-separated word of each non-blank line is
        /// taken as a target address, whatever the first word is. A null package leaves the boxes
        /// untouched.
        /// </summary>
        private void UnpackageSnmpFile(byte[] p)
        {
            if (p != null)
            {
                MemoryStream ms = new MemoryStream(p);
                List<string> ips = new List<string>();
                // Lines may end in LF or CRLF. Blank lines, including the one left after the last
                // newline, are skipped below.
                string[] lines = Regex.Split(StringByteShift.GetString(ms), "\r?\n");
                foreach (string l in lines)
                {
                    if (l.Trim().Length == 0)
                        continue;
                    // A line with no space has no second word, so the index throws.
                    ips.Add(l.Split(' ')[1]);
                }
                
                // txtSnmpIpAddress already takes one address, so Count minus one boxes are added:
                // three lines give two new boxes and three in all.
                for (int i = 0; i < ips.Count - 1; i++)
                {
                    AddNewSnmpEntry();
                }
                if (ips.Count > 0)
                {
                    int k = 0;
                    // k walks the group's text boxes in collection order, where added boxes come
                    // after those already there, so each box takes the next address.
                    foreach (object o in gbSnmp.Controls)
                    {
                        if (o is TextBox)
                        {
                            ((TextBox)o).Text = ips[k];
                            k++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event form used by the hooks from SetupHooks and by added SNMP boxes.
        /// </summary>
        private void CheckConfigDirty(object sender, EventArgs e) {
            CheckConfigDirty();
        }

        /// <summary>
        /// Compares a fresh snapshot with configDirty. Any difference enables Save and marks the
        /// form dirty, and typing a value back to what was loaded makes it clean again. The network
        /// check follows every time.
        /// </summary>
        private void CheckConfigDirty() {
            if (configDirty != GetConfigString()) {
                rs = RecordStatus.Dirty;
                btnSave.Enabled = true;
            } else {
                rs = RecordStatus.Clean;
                btnSave.Enabled = false;
            }
            CheckNetworkDirty();
        }

        /// <summary>
        /// A network field that differs from the loaded values sets rebootNeeded. Returning every
        /// such field to its loaded value clears it again.
        /// </summary>
        private void CheckNetworkDirty() {
            string temp = GetNetworkSettings();
            if (netDirty != temp) {
                rebootNeeded = true;
            } else {
                rebootNeeded = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // With a reboot pending, only Yes in the warning continues. No and Cancel both leave
            // the form as it was.
            if (!rebootNeeded || MessageBox.Show("Warning! You have made changes that require a reboot of the site.\n\nRebooting will take approximately 2 minutes to complete. Are you sure you want to continue?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes) {
                // Nothing is copied into the model or sent unless every field check passes.
                if (CheckForErrors()) {
                    UpdateModel();
                    NnmTrans t = null;
                    // Airtime data is cleared only when collection was off before this save and is
                    // on now. The reply to the clear request is not examined.
                    if (airtimeCollectionEnabled)
                    {
                        AnmAirtimeClearNetwork clear = new AnmAirtimeClearNetwork();
                        t = new NnmTrans(c);
                        t.SendWait(clear);
                    }
                    // The ADCC save reply is not examined. Only the main configuration's ack
                    // decides whether the SNMP and site records are sent.
                    AnmAdccConfigurationSave adccMsg = new AnmAdccConfigurationSave(adccConfig);
                    t = new NnmTrans(c);
                    t.SendWait(adccMsg);
                    NnmSaveConfig save = new NnmSaveConfig(con);
                    t = new NnmTrans(c);

                    NnmAck a = t.SendWait(save) as NnmAck;

                    if (a != null && CheckAccess(a))
                    {
                        NnmAck snack = null;
                        if (a != null)
                        {
                            snack = a;
                        }
                        if (gbSnmp.Enabled)
                        {
                            SendSnmpSave();
                        }
                        NnmAck ret = null;
                        // localSite is not reset before this loop. If the site ID was changed and
                        // no record has the new ID, the record found by UpdateView stays selected.
                        // Its SiteId then differs from con.LOCAL_SITE_ID, which leads into the
                        // delete-and-re-create branch below.
                        foreach (MelderiaSite r in srecs)
                        {
                            if (r.SiteId == con.LOCAL_SITE_ID)
                            {
                                localSite = r;
                            }
                        }
                        // With no site records at all there is nothing to update. The
                        // configuration has already been saved, so the user is pointed to a
                        // restore.
                        if (localSite == null)
                        {
                            MessageBox.Show("Failure saving site configuration. Try Restore operation!");
                            return;
                        }
                        // The port text passed ValTcpControlPort in CheckForErrors, so
                        // Convert.ToInt32 gets a number here.
                        int oldPort = localSite.IPPort;
                        localSite.IPPort = Convert.ToInt32(txtTcpControlPort.Text);
                        // Below this configuration version the neighbor sites are stored in the
                        // local site record. From it on, UpdateModel has already put them into
                        // con.RF_NEIGHBOR_SITES.
                        if (con.Version < 0x10005030029)
                        {
                            localSite.NEIGHBOR_SITES[0] = Convert.ToInt32(txtNeighborSite1.Text);
                            localSite.NEIGHBOR_SITES[1] = Convert.ToInt32(txtNeighborSite2.Text);
                            localSite.NEIGHBOR_SITES[2] = Convert.ToInt32(txtNeighborSite3.Text);
                            localSite.NEIGHBOR_SITES[3] = Convert.ToInt32(txtNeighborSite4.Text);
                            localSite.NEIGHBOR_SITES[4] = Convert.ToInt32(txtNeighborSite5.Text);
                        }
                        // A changed port, site ID or network ID is applied by deleting the old
                        // record and creating a new one. The new record gets a fresh UID and a key
                        // made from the new network and site IDs. For example, site 252 moving
                        // from network 1 to network 2 keeps SiteId 252 and gets MakeKey(2, 252).
                        if (localSite.IPPort != oldPort || localSite.SiteId != con.LOCAL_SITE_ID || localSite.NetworkId != con.LOCAL_NET_ID)
                        {
                            // Read before the record is overwritten, because the next lines make
                            // the two network IDs equal.
                            bool networkChange = (localSite.NetworkId != con.LOCAL_NET_ID);
                            NnmDeleteSite ds = new NnmDeleteSite(localSite);
                            t = new NnmTrans(c);
                            snack = t.SendWait(ds) as NnmAck;
                            localSite.SiteId = con.LOCAL_SITE_ID;
                            localSite.NetworkId = con.LOCAL_NET_ID;
                            localSite.SiteKey = MelderiaSite.MakeKey(localSite.NetworkId, localSite.SiteId);
                            localSite.UID.val = new Tuuid().val;
                            NnmNewSite ns = new NnmNewSite(localSite);
                            t = new NnmTrans(c);
                            snack = t.SendWait(ns) as NnmAck;
                            // After a network change, every other record still carries the old
                            // network ID. Each one is deleted and created again under the new ID
                            // with a fresh UID.
                            if (networkChange)
                            {
                                t = new NnmTrans(c);
                                t.SatisfyTimerOnMsgType = 33;
                                NnmGetSite gets = new NnmGetSite();
                                gets.UID.val = NnmGetSite.ALL_SITES;
                                NnmSiteReturn ret2 = t.SendWait(gets) as NnmSiteReturn;
                                List<MelderiaSite> records = new List<MelderiaSite>();
                                // With no reply the list stays empty. The user is told to fix the
                                // records by hand, and the loop below does nothing.
                                if (ret2 != null)
                                    records = MelderiaSite.ParseRecords(ret2.recs);
                                else
                                    MessageBox.Show("Error updating Multisites with new Network ID. Use the Multisite Manager to change the Network ID on each to match the new Local Network ID: "
                                        + con.LOCAL_NET_ID, "Error updating network ID for Multisites");
                                MelderiaNetMsg r = null;
                                bool multiFound = false;
                                foreach (MelderiaSite site in records)
                                {
                                    // The local record was just created with the new network ID,
                                    // so it does not match here.
                                    if (site.NetworkId != localSite.NetworkId)
                                    {
                                        multiFound = true;
                                        NnmDeleteSite dsMulti = new NnmDeleteSite(site);
                                        t = new NnmTrans(c);
                                        r = t.SendWait(dsMulti);
                                        site.UID.val = new Tuuid().val;
                                        site.NetworkId = con.LOCAL_NET_ID;
                                        NnmNewSite newSiteMulti = new NnmNewSite(site);
                                        t = new NnmTrans(c);
                                        r = t.SendWait(newSiteMulti);
                                    }
                                    // r holds only the reply to the latest new-site request, and
                                    // the first NAK stops the loop. Reason code 4 is shown as Site
                                    // Not Found, and any other code as unknown.
                                    if (multiFound && r != null && r is NnmNak)
                                    {
                                        MessageBox.Show("Error updating Multisites with new Network ID. Use the Multisite Manager to change the Network ID on each to match the new Local Network ID: "
                                            + con.LOCAL_NET_ID + String.Format("\nError {0}", (((NnmNak)r).NakReasonCode == 4) ? "4: Site Not Found" : "UNKNOWN ERROR"), "Error updating network ID for Multisites");
                                        break;
                                    }
                                }
                            }
                        } else
                        {
                            // For newer versions nothing in the local record changed, so no site
                            // request is sent and snack stays the configuration ack.
                            if (con.Version < 0x10005030029)
                            {
                                NnmSaveSite ss = new NnmSaveSite(localSite);
                                t = new NnmTrans(c);
                                snack = ret = t.SendWait(ss) as NnmAck;
                            }
                        }

                        
                        // snack holds the reply to the last site request, or the configuration
                        // ack when no site request was made, so this failure shows when that reply was absent.
                        if (snack == null && ret == null)
                        {
                            MessageBox.Show("Failure sending site configuration!");
                            return;
                        }
                        // configDirty is taken again but netDirty is not, so rebootNeeded stays
                        // set after saving network changes. Closing then leaves it set for the
                        // caller, because FormClosing clears it only while changes are unsaved.
                        rs = RecordStatus.Clean;
                        btnSave.Enabled = false;
                        configDirty = GetConfigString();
                        if (rebootNeeded)
                            Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the text parses as an int from min to max inclusive, and then clears
        /// the field's error. Otherwise it sets an error naming the field and the range. With min
        /// 120 and max 300, "300" passes, "301" is out of range, and "" or "12a" is not a number.
        /// </summary>
        private bool CheckIntRanges(string field, TextBox obj, int min, int max) {
            int res;
            bool error = false;
            if (int.TryParse(obj.Text, out res)) {
                if (res > max || res < min) {
                    siteConfigErr.SetError(obj, "Error: Value out of range. \n\nField: " + field + "\nMIN: " + min + "\nMAX: " + max);
                    error = true;
                } else {
                    siteConfigErr.SetError(obj, "");
                    error = false;
                }
            } else {
                siteConfigErr.SetError(obj, "Error: Value must be a number. \n\nField: " + field + "\nMIN: " + min + "\nMAX: " + max);
                error = true;
            }
            return !error;
        }

        private void txtLocalSiteId_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValLocalSiteId();
        }

        /// <summary>
        /// Returns true when the local site ID is a number from 251 to 255.
        /// </summary>
        private bool ValLocalSiteId() {
            bool error = CheckIntRanges(label16.Text, txtLocalSiteId, 251, 255);
            return error;
        }

        private void txtLocalNetId_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValLocalNetId();
        }

        /// <summary>
        /// The local network ID must be a number from 1 to 4095.
        /// </summary>
        private bool ValLocalNetId() {
            return CheckIntRanges(label17.Text, txtLocalNetId, 1, 4095);
        }

        private void txtMultisiteUdpStartPort_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValMultisiteUdpStartPort();
        }

        /// <summary>
        /// Checks the three UDP ranges against each other. The multisite range runs from its start
        /// port for the socket count, the repeater range is the P2P listen port plus the next 14,
        /// and the client range is the client start port plus the next 99. Example: start 4000 with
        /// 8 sockets gives 4000 to 4007, and a P2P port of 4005 gives 4005 to 4019, which conflicts
        /// at 4005. If any of the four fields is not a number, nothing is checked and true is
        /// returned.
        /// </summary>
        private bool CheckUdpPort() {
            int start, count, repStart, end, clientEnd, clistart;
            bool error = false;
            if (int.TryParse(txtMultisiteUdpStartPort.Text, out start) && int.TryParse(txtUdpSocketCount.Text, out count) && int.TryParse(txtP2pListenPort.Text, out repStart) && int.TryParse(txtClientUdpStartPort.Text, out clistart))
            {
                List<int> portList = new List<int>();
                // repStart + 14 makes a repeater range of 15 ports.
                end = repStart + 14;
                // From here on, count holds the last multisite port rather than the socket count.
                count += start - 1;
                clientEnd = clistart + 99;
                // Every multisite port is compared with every repeater port, and for each pair the
                // client range is walked as well. The first conflict sets the errors and ends all
                // the loops.
                for (int c = start; c <= count; c++) {
                    portList.Add(c);
                    for (int r = repStart; r <= end; r++) {
                        portList.Add(r);
                        if (c == r) {
                            siteConfigErr.SetError(txtMultisiteUdpStartPort, "Error: Port conflict between Multisite Port Range and Repeater Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Repeater Port Range: {0} to {1}", repStart.ToString(), end.ToString()));
                            siteConfigErr.SetError(txtUdpSocketCount, "Error: Port conflict between Multisite Port Range and Repeater Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Repeater Port Range: {0} to {1}", repStart.ToString(), end.ToString()));
                            siteConfigErr.SetError(txtP2pListenPort, "Error: Port conflict between Multisite Port Range and Repeater Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Repeater Port Range: {0} to {1}", repStart.ToString(), end.ToString()));
                            error = true;
                            break;
                        }

                        for (int m = clistart; m <= clientEnd; m++)
                        {
                            // portList gathers the ports of all three ranges, with repeats, for
                            // the listen port checks below.
                            portList.Add(m);

                            if (m == c)
                            {
                                siteConfigErr.SetError(txtMultisiteUdpStartPort, "Error: Port conflict between Multisite Port Range and Client Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Client Port Range: {0} to {1}", clistart.ToString(), clientEnd.ToString()));
                                siteConfigErr.SetError(txtUdpSocketCount, "Error: Port conflict between Multisite Port Range and Client Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Client Port Range: {0} to {1}", clistart.ToString(), clientEnd.ToString()));
                                siteConfigErr.SetError(txtClientUdpStartPort, "Error: Port conflict between Multisite Port Range and Client Port Range.\n\n" + String.Format("Multisite Port Range: {0} to {1}\n\n", start.ToString(), count.ToString()) + String.Format("Client Port Range: {0} to {1}", clistart.ToString(), clientEnd.ToString()));
                                error = true;
                                break;
                            }

                            else if (m == r)
                            {
                                // Reached only when m is not the current multisite port. A client
                                // port equal to the current repeater port is a repeater and client
                                // conflict.
                                siteConfigErr.SetError(txtP2pListenPort, "Error: Port conflict between Repeater Port Range and Client Port Range.\n\n" + String.Format("Repeater Port Range: {0} to {1}\n\n", repStart.ToString(), end.ToString()) + String.Format("Client Port Range: {0} to {1}", clistart.ToString(), clientEnd.ToString()));
                                siteConfigErr.SetError(txtClientUdpStartPort, "Error: Port conflict between Repeater Port Range and Client Port Range.\n\n" + String.Format("Repeater Port Range: {0} to {1}\n\n", repStart.ToString(), end.ToString()) + String.Format("Client Port Range: {0} to {1}", clistart.ToString(), clientEnd.ToString()));
                                error = true;
                                break;
                            }
                        }
                    }
                    if (error)
                        break;
                }
                int lrrpRespPort, lrrpPort, tmsRespPort, textPort, rdacPort;
                // Each listen port must lie outside the three ranges and differ from the listen
                // ports added before it. The TMS response port may also be 0 or equal the text
                // listen port. The LRRP response port may also be 0 or equal the LRRP listen port.
                if (int.TryParse(tbLrrpListenPort.Text, out lrrpPort) && 
                    int.TryParse(tbTextListenPort.Text, out textPort) &&
                    int.TryParse(txtTmsRespPort.Text, out tmsRespPort) &&
                    int.TryParse(txtLrrpRespPort.Text, out lrrpRespPort) &&
                    int.TryParse(txtRdacListenPort.Text, out rdacPort))
                {
                    if (!portList.Contains(lrrpPort))
                    {
                        portList.Add(lrrpPort);
                    }
                    else
                    {
                        siteConfigErr.SetError(tbLrrpListenPort, "Error: Port " + lrrpPort + " already in use.");
                        error = true;
                    }
                    if (!portList.Contains(textPort))
                    {
                        portList.Add(textPort);
                    }
                    else
                    {
                        siteConfigErr.SetError(tbTextListenPort, "Error: Port " + textPort + " already in use.");
                        error = true;
                    }
                    if (!portList.Contains(tmsRespPort))
                    {
                        portList.Add(tmsRespPort);
                    }
                    else if(tmsRespPort != 0 && tmsRespPort != textPort)
                    {
                        siteConfigErr.SetError(txtTmsRespPort, "Error: Port " + tmsRespPort + " already in use.");
                        error = true;
                    }
                    if (!portList.Contains(lrrpRespPort))
                    {
                        portList.Add(lrrpRespPort);
                    }
                    else if (lrrpRespPort != 0 && lrrpRespPort != lrrpPort)
                    {
                        siteConfigErr.SetError(txtLrrpRespPort, "Error: Port " + lrrpRespPort + " already in use.");
                        error = true;
                    }
                    if (!portList.Contains(rdacPort))
                    {
                        portList.Add(rdacPort);
                    }
                    else
                    {
                        siteConfigErr.SetError(txtRdacListenPort, "Error: Port " + rdacPort + " already in use.");
                        error = true;
                    }
                }
                // Errors are cleared on all nine fields only when everything passed. A conflict
                // therefore stays shown on each field it touched until the ports are changed.
                if (!error) {
                    siteConfigErr.SetError(txtMultisiteUdpStartPort, "");
                    siteConfigErr.SetError(txtUdpSocketCount, "");
                    siteConfigErr.SetError(txtP2pListenPort, "");
                    siteConfigErr.SetError(txtRdacListenPort, "");
                    siteConfigErr.SetError(tbLrrpListenPort, "");
                    siteConfigErr.SetError(tbTextListenPort, "");
                    siteConfigErr.SetError(txtTmsRespPort, "");
                    siteConfigErr.SetError(txtLrrpRespPort, "");
                    siteConfigErr.SetError(txtClientUdpStartPort, "");
                }
            }
            return !error;
        }

        private bool ValMultisiteUdpStartPort()
        {
            // The range check runs first, and && skips the port conflict check when it fails, so a
            // non-numeric start port shows only the number error.
            return CheckIntRanges(label19.Text, txtMultisiteUdpStartPort, 4000, 65503) && CheckUdpPort();
        }

        private void txtUdpSocketCount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValUdpSocketCount();
        }

        private bool ValUdpSocketCount() {
            // The socket count must be 1 to 32 before the port ranges are compared.
            return CheckIntRanges(label18.Text, txtUdpSocketCount, 1, 32) && CheckUdpPort();
        }

        private void txtMultisitePingInterval_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValMultisitePingInterval();
        }

        private bool ValMultisitePingInterval() {
            // The ping interval must be a number from 2500 to 10000.
            return CheckIntRanges(label41.Text, txtMultisitePingInterval, 2500, 10000);
        }

        private void txtCallTimer_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValCallTimer();
        }

        private bool ValCallTimer() {
            // The group call timer box must be a number from 1000 to 65535.
            return CheckIntRanges(lblGroupCallInactivityTimer.Text, txtGroupCallTimer, 1000, 65535);
        }

        private void txtPrivateCallTimer_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValPrivateCallTimer();
        }

        private bool ValPrivateCallTimer() {
            return CheckIntRanges(lblPrivateCallInactivityTimer.Text, txtPrivateCallTimer, 1000, 65535);
        }

        private void txtQueueCallTimeout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValQueueCallTimeout();
        }

        private bool ValQueueCallTimeout()
        {
            // The queue call timeout is stored in adccConfig, not con, and must be a number from
            // 5000 to 30000.
            return CheckIntRanges(lblQueueCallTimeout.Text, txtQueueCallTimeout, 5000, 30000);
        }
        private bool ValEmergencyCallTimer()
        {
            // The box holds seconds, because UpdateView divides the stored milliseconds by 1000
            // and UpdateModel multiplies back. So 1 to 601 here means 1000 to 601000 ms.
            return CheckIntRanges(lblEmergencyCallTimer.Text, txtEmergencyCallTimer, 1, 601);
        }

        private void txtArbTime_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValArbTime();
        }

        /// <summary>
        /// Arbitration time is checked only in multisite mode. In single-site mode any text passes,
        /// and UpdateModel keeps the old value if the text is not a number.
        /// </summary>
        private bool ValArbTime() {
            if (rbMultiSite.Checked) {
                return CheckIntRanges(label3.Text, txtArbTime, 120, 300);
            }
            return true;
        }

        private void txtOtaNetByte_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValOtaNetByte();
        }

        private bool ValOtaNetByte() {
            // The OTA network byte must be a number from 1 to 126.
            return CheckIntRanges(label5.Text, txtOtaNetByte, 1, 126);
        }

        private void txtOtaGNetByte_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValOtaGNetByte();
        }

        private bool ValOtaGNetByte() {
            // The OTA group network byte must be a number from 225 to 239.
            return CheckIntRanges(label6.Text, txtOtaGNetByte, 225, 239);
        }

        private void txtP2pListenPort_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValP2pListenPort();
        }

        private bool ValP2pListenPort() {
            // The P2P listen port starts the repeater range, so it must leave room for the 14
            // ports after it and must not overlap the other ranges.
            return CheckIntRanges(label13.Text, txtP2pListenPort, 1, 65520) && CheckUdpPort();
        }

        private void txtCCPeerId_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValCCPeerId();
        }

        private bool ValCCPeerId() {
            // Checked by CheckForErrors only while the box is enabled, which UpdateView decides
            // from CC_ID.
            return CheckIntRanges(label14.Text, txtCCPeerId, 1, 15);
        }

        private void txtCsbkCallRetry_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValCsbkCallRetry();
        }

        private bool ValCsbkCallRetry() {
            // Call alert retries may be 0 to 4, where 0 passes the range check.
            return CheckIntRanges(label7.Text, txtCsbkCallRetry, 0, 4);
        }

        private void txtCsbkCallRetryInterval_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValCsbkCallRetryInterval();
        }

        private bool ValCsbkCallRetryInterval() {
            return CheckIntRanges(label10.Text, txtCsbkCallRetryInterval, 600, 3600);
        }
        
        private void Cancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Unsaved changes block closing unless the user answers Yes. Discarding them also clears
        /// rebootNeeded, so the caller does not reboot for network changes that were never sent.
        /// </summary>
        private void MelderiaConfigForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (rs != RecordStatus.Clean && MessageBox.Show("There are unsaved changes pending. Would you like to discard these changes and continue?", "Changes have not been saved!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes) {
                e.Cancel = true;
            } else {
                if (rs != RecordStatus.Clean) {
                    rebootNeeded = false;
                }
            }
        }

        private bool ValNeighborSite1() {
            // Neighbor site boxes take 0 to 6, and a box must not name the local site.
            return CheckIntRanges(label8.Text, txtNeighborSite1, 0, 6) && CheckNeighborAndLocal(txtNeighborSite1);
        }

        /// <summary>
        /// Sets an error on a neighbor box whose number equals the local site ID. Non-numeric text
        /// in either box skips the comparison, and the error cleared by CheckIntRanges just before
        /// then stays cleared.
        /// </summary>
        private bool CheckNeighborAndLocal(TextBox obj) {
            int res, locres;
            bool error = false;
            if (int.TryParse(obj.Text, out res) && int.TryParse(txtLocalSiteId.Text, out locres) && res == locres) {
                siteConfigErr.SetError(obj, "Error: Local Site ID can not be set as a Neighbor Site.");
            }
            return !error;
        }

        private void txtNeighborSite1_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValNeighborSite1();
        }

        private void txtNeighborSite2_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValNeighborSite2();
        }

        private bool ValNeighborSite2() {
            return CheckIntRanges(label11.Text, txtNeighborSite2, 0, 6) && CheckNeighborAndLocal(txtNeighborSite2);
        }

        private void txtNeighborSite3_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValNeighborSite3();
        }

        private bool ValNeighborSite3() {
            return CheckIntRanges(label12.Text, txtNeighborSite3, 0, 6) && CheckNeighborAndLocal(txtNeighborSite3);
        }

        private void txtNeighborSite4_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValNeighborSite4();
        }

        private bool ValNeighborSite4() {
            return CheckIntRanges(label15.Text, txtNeighborSite4, 0, 6) && CheckNeighborAndLocal(txtNeighborSite4);
        }

        private void txtNeighborSite5_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValNeighborSite5();
        }

        private bool ValNeighborSite5() {
            return CheckIntRanges(label71.Text, txtNeighborSite5, 0, 6) && CheckNeighborAndLocal(txtNeighborSite5);
        }

        private void txtTcpControlPort_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValTcpControlPort();
        }

        private bool ValTcpControlPort() {
            // CheckIntRanges clears the error first, and CheckTcpPort only sets one, so a port
            // that passes both checks shows no error.
            return CheckIntRanges(label72.Text, txtTcpControlPort, 4000, 65535) && CheckTcpPort(txtTcpControlPort);
        }

        /// <summary>
        /// Ports 4444, 8005, 8009 and 50505 are refused, and so is equality between the TCP control
        /// port and the PN listen port. Non-numeric text in the other field skips the equality
        /// check.
        /// </summary>
        private bool CheckTcpPort(TextBox t) {
            int val;
            bool error = false;
            if (Int32.TryParse(t.Text, out val)) {
                switch (val) {
                    case 4444:
                    case 8005:
                    case 8009:
                    case 50505:
                        error = true;
                        break;
                    default:
                        break;
                }
            }
            // The other field to compare with is chosen by the name of the box passed in, so
            // renaming either control changes which branch runs.
            if (t.Name == "txtTcpControlPort")
            {
                int val2;
                if(Int32.TryParse(tbPnListenPort.Text, out val2) && val == val2)
                    error = true;
            }
            else if (t.Name == "tbPnListenPort")
            {
                int val2;
                if(Int32.TryParse(txtTcpControlPort.Text, out val2) && val == val2)
                    error = true;
            }
            if (error) {
                siteConfigErr.SetError(t, "Error: TCP Port already in use. Please choose another.");
            }
            return !error;
        }
        
        private void tbNtpServerAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValNtpServerAddress();
        }
        
        private bool ValNtpServerAddress()
        {
            return CheckStringLength(tbNtpServerAddress);
        }

        /// <summary>
        /// Only the length is checked, so any text of 255 characters or fewer passes, empty text
        /// included, and the error is cleared.
        /// </summary>
        private bool CheckStringLength(TextBox txt)
        {
            bool error = false;

            if (txt.TextLength > 255)
            {
                siteConfigErr.SetError(txt, "Error: Address can not be more than 255 characters.\n\nCurrent character count: " + txt.TextLength.ToString());
                error = true;
            }
            else
            {
                siteConfigErr.SetError(txt, "");
            }

            return !error;
        }
     
        private void tbNtpClientUpdateIntervalMs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValNtpClientUpdateIntervalMs();
        }
        
        private bool ValNtpClientUpdateIntervalMs()
        {
            const int MIN = 500;
            const int MAX = 3600000;
            bool valid = false;
            // Empty text is written back as "0" and passes. Because the write fires TextChanged,
            // an empty box turning into "0" can make the form dirty.
            if (String.IsNullOrEmpty(tbNtpClientUpdateIntervalMs.Text) || (tbNtpClientUpdateIntervalMs.Text == "0"))
            {
                tbNtpClientUpdateIntervalMs.Text = "0";
                valid = true;
            }
            // Any other text must be a number from 500 to 3600000. The "0" case never reaches the
            // range check, whose minimum would reject it.
            return valid || CheckIntRanges(label102.Text, tbNtpClientUpdateIntervalMs, MIN, MAX);
        }

        /// <summary>
        /// Builds the grid of queue weight and rate boxes on the advanced tab, one row per entry
        /// of FQWT, and keeps them in fqwtCol at the same indexes.
        /// </summary>
        private void SetupFqwtControlArray()
        {
            // The three dimensions come from con at Load time, before the site's configuration
            // replaces it. UpdateView and UpdateModel index con.FQWT by fqwtCol's dimensions.
            int rows = con.FQWT.GetLength(0), cols = con.FQWT.GetLength(1), pair = con.FQWT.GetLength(2);
            fqwtCol = new TextBox[rows, cols, pair];
            for (int j = 0; j < cols; j++)
            {
                for (int k = 0; k < pair; k++)
                {
                    Label h = new Label();
                    h.AutoSize = true;
                    // Headers sit in one row, 50 pixels apart, one column per weight or rate
                    // value. With pair 2, j = 1 and k = 0 is column 2, at x = 270.
                    h.Location = new Point(170 + (j * pair + k) * 50, 6);
                    // A k equal to FQWT_WEIGHT is labelled W and any other k is labelled R,
                    // numbered by j from 1: "W2" for j = 1.
                    h.Text = (k == MelderiaConfig.FQWT_WEIGHT ? "W" : "R") + (j + 1);
                    pnlFqwt.Controls.Add(h);
                }
            }
            for (int i = 0; i < rows; i++)
            {
                Label l = new Label();
                l.AutoSize = true;
                l.Location = new Point(6, 29 + i * 26);
                // Each row is labelled with the name of the MelderiaFq value whose number is i.
                l.Text = ((MelderiaConfig.MelderiaFq)i).ToString();
                pnlFqwt.Controls.Add(l);
                for (int j = 0; j < cols; j++)
                {
                    for (int k = 0; k < pair; k++)
                    {
                        TextBox t = new TextBox();
                        // The boxes line up under the headers, 46 pixels wide in 50-pixel steps,
                        // with rows 26 pixels apart from y = 26.
                        t.Location = new Point(170 + (j * pair + k) * 50, 26 + i * 26);
                        t.Size = new Size(46, 20);
                        pnlFqwt.Controls.Add(t);
                        fqwtCol[i, j, k] = t;
                    }
                }
            }
        }

        /// <summary>
        /// Fills bsiCol with the BSI schedule boxes: the 15 repeater minutes first
        /// (BSI_SCHEDULE_MINUTES[i, 0]), then their 15 intervals ([i, 1]).
        /// </summary>
        private void LoadBsiControls()
        {
            for (int i = 0; i < 15; i++)
            {
                // Boxes are looked up by name. ControlCollection returns null for a name it lacks,
                // and UpdateView would then throw on that slot and report the load as failed.
                bsiCol[i] = gbBsi.Controls["tbRepeater" + (i + 1)];
                bsiCol[i + 15] = gbBsi.Controls["tbRepeaterInterval" + (i + 1)];
            }
        }

        /// <summary>
        /// Runs after the view is filled, so loading values does not mark the form dirty. Every
        /// text box and check box then re-checks the dirty state when it changes. The password
        /// check guards tab changes only while the advanced tab is on the form.
        /// </summary>
        private void SetupHooks()
        {
            foreach (Control ctl in AllControls(this))
            {
                if (ctl is TextBox)
                {
                    // TextChanged fires on every keystroke, so the snapshot comparison runs while
                    // the user types.
                    ctl.TextChanged += new EventHandler(CheckConfigDirty);
                }
                else if (ctl is CheckBox)
                {
                    ((CheckBox)ctl).CheckedChanged += new EventHandler(CheckConfigDirty);
                }
            }
            if (ConfigTabs.TabPages.Contains(tabPage2))
            {
                ConfigTabs.Selecting += new TabControlCancelEventHandler(ConfigTabs_Selecting);
            }
        }

        /// <summary>
        /// Walks the control tree depth first, each control before its children, in collection
        /// order. The snapshot strings rely on this order being the same on every call.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control ctl in parent.Controls)
            {
                yield return ctl;
                foreach (Control child in AllControls(ctl))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Shows con, adccConfig and the local site record in the controls, then takes the clean
        /// snapshots. Neighbor sites come from the local site record below version 0x10005030029
        /// and from the configuration after it. Returns false when the configuration could not
        /// be shown.
        /// </summary>
        private bool UpdateView()
        {
            try
            {
                bool multi = false;
                // The last record with the local site ID becomes localSite. Any record with a
                // different site ID makes the form show multisite mode.
                foreach (MelderiaSite r in srecs)
                {
                    if (r.SiteId == con.LOCAL_SITE_ID)
                    {
                        localSite = r;
                    }
                    else
                    {
                        multi = true;
                    }
                }
                rbMultiSite.Checked = multi;
                rbSingleSite.Checked = !multi;
                txtLocalSiteId.Text = con.LOCAL_SITE_ID.ToString();
                txtLocalNetId.Text = con.LOCAL_NET_ID.ToString();
                // Without a local record the port box is left empty, which fails ValTcpControlPort
                // if the user tries to save.
                txtTcpControlPort.Text = localSite != null ? localSite.IPPort.ToString() : "";
                // Newer configurations carry the channel index marker in place of the peer ID, and
                // the marker is what gets saved, so the peer ID is not offered then.
                txtCCPeerId.Text = con.CC_ID.ToString();
                txtCCPeerId.Enabled = con.CC_ID != con.CC_INDEX_ENCODE;
                txtArbTime.Text = con.ARB_Q_TIME_MS.ToString();
                // The advanced box starts with the same text as the first tab's box.
                // overrideArbTime keeps that text for the comparison in UpdateModel.
                tbAdvArbTime.Text = overrideArbTime = txtArbTime.Text;
                chkIsArbitrating.Checked = con.IS_ARBITRATING;
                txtMultisiteUdpStartPort.Text = con.MULTISITE_UDP_STARTING_PORT.ToString();
                txtUdpSocketCount.Text = con.MULTISITE_UDP_SOCKET_COUNT.ToString();
                txtMultisitePingInterval.Text = con.MULTISITE_PING_INTERVAL.ToString();
                txtP2pListenPort.Text = con.P2P_LISTEN_PORT.ToString();
                txtClientUdpStartPort.Text = adccConfig.ClientUdpStartPort.ToString();
                txtRdacListenPort.Text = con.RDAC_LISTEN_PORT.ToString();
                // The five boxes take the first five neighbors and show 0 where the array is
                // shorter or missing.
                int[] neighbors = con.Version < 0x10005030029 ? (localSite != null ? localSite.NEIGHBOR_SITES : null) : con.RF_NEIGHBOR_SITES;
                TextBox[] nb = { txtNeighborSite1, txtNeighborSite2, txtNeighborSite3, txtNeighborSite4, txtNeighborSite5 };
                for (int i = 0; i < nb.Length; i++)
                {
                    nb[i].Text = (neighbors != null && i < neighbors.Length ? neighbors[i] : 0).ToString();
                }
                txtMaxNeighborSites.Text = con.MAX_NEIGHBOR_SITES.ToString();
                txtMaxNeighborSitesDisplayed.Text = con.MAX_NEIGHBOR_SITES_DISPLAYED.ToString();
                txtGroupCallTimer.Text = con.GROUP_CALL_HANG_TIME_MS.ToString();
                txtPrivateCallTimer.Text = con.PRIVATE_CALL_TIMER_MS.ToString();
                // Milliseconds are shown as whole seconds: 30500 becomes 30, and a save then
                // stores 30000.
                txtEmergencyCallTimer.Text = (con.EMERGENCY_CALL_TIMER_MS / 1000).ToString();
                txtQueueCallTimeout.Text = adccConfig.QUEUE_CALL_TIMEOUT_MS.ToString();
                txtCallEndHangTime.Text = con.CALL_END_HANG_TIME_MS.ToString();
                txtCsbkCallRetry.Text = con.CALL_ALERT_RETRY.ToString();
                txtCsbkCallRetryInterval.Text = con.CALL_ALERT_RETRY_MS.ToString();
                txtOtaNetByte.Text = con.OTA_NETWORK_BYTE.ToString();
                txtOtaGNetByte.Text = con.OTA_GROUP_NETWORK_BYTE.ToString();
                txtOtaMtuBytes.Text = con.OTA_MTU_BYTES.ToString();
                txtOtaFragment.Text = con.FRAGMENT_SIZE.ToString();
                txtDmr2Id.Text = con.CONTROLLER_DMRII_ID.ToString();
                txtAllCallId.Text = con.DMRII_DATA_ALL_CALL_ID.ToString();
                txtRawDataPort.Text = con.DMRII_RAW_DATA_PORT.ToString();
                cbAirtimeCollection.Checked = adccConfig.EnableAirtimeFarming;
                tbLrrpPort.Text = con.OTA_LRRP_PORT.ToString();
                tbLrrpCsbkTries.Text = con.OTA_LRRP_CSBK_TRIES.ToString();
                tbTextPort.Text = con.OTA_TEXT_PORT.ToString();
                tbTelemetryPort.Text = con.OTA_TELEMETRY_PORT.ToString();
                tbRawPort.Text = con.OTA_RAW_PORT.ToString();
                tbLrrpListenPort.Text = con.TP_LRRP_LISTEN_PORT.ToString();
                tbPnListenPort.Text = con.TP_PN_LISTEN_PORT.ToString();
                tbTextListenPort.Text = con.TP_TEXT_LISTEN_PORT.ToString();
                tbTelemetryListenPort.Text = con.TP_TELEMETRY_LISTEN_PORT.ToString();
                tbRawListenPort.Text = con.TP_RAW_LISTEN_PORT.ToString();
                tbSubscriptionLimitPerSocket.Text = con.PN_SUBSCRIPTION_LIMIT_PER_SOCKET.ToString();
                tbSocketLimit.Text = con.PN_SOCKET_LIMIT.ToString();
                tbSendDelayMS.Text = con.PN_SEND_DELAY_MS.ToString();
                tbTmsMsgLimitPerSu.Text = con.TMS_MSG_LIMIT_PER_SU.ToString();
                cbLrrpFixedResp.Checked = con.TP_LRRP_ENABLE_FIXED_RESPONSE_ADDR;
                txtLrrpRespAddress.Text = con.TP_LRRP_FIXED_RESPONSE_ADDR;
                txtLrrpRespPort.Text = con.TP_LRRP_FIXED_RESPONSE_PORT.ToString();
                txtLrrpDelay.Text = con.LRRP_DELAY_BEFORE_SEND_MS.ToString();
                cbTmsFixedResp.Checked = con.TP_TMS_ENABLE_FIXED_RESPONSE_ADDR;
                txtTmsRespAddress.Text = con.TP_TMS_FIXED_RESPONSE_ADDR;
                txtTmsRespPort.Text = con.TP_TMS_FIXED_RESPONSE_PORT.ToString();
                txtTmsDelay.Text = con.TMS_DELAY_BEFORE_SEND_MS.ToString();
                cbNtpServer.Checked = con.NTP_SERVER;
                tbNtpServerAddress.Text = con.NTP_SERVER_ADDRESS;
                tbNtpClientUpdateIntervalMs.Text = con.NTP_CLIENT_UPDATE_INTERVAL_MS.ToString();
                tbNeighborSessionQ.Text = con.MELDERIA_NEIGHBOR_SESSION_Q.ToString();
                tbRadioEnDisQ.Text = con.MELDERIA_RADIO_EN_DIS_Q.ToString();
                tbCallAlertQ.Text = con.MELDERIA_CALL_ALERT_Q.ToString();
                tbGroupFileTransferQ.Text = con.MELDERIA_GROUP_FILE_TRANSFER_Q.ToString();
                tbPrivateCallQueryQ.Text = con.MELDERIA_PRIVATE_CALL_QUERY_Q.ToString();
                tbRegQ.Text = con.MELDERIA_REG_Q.ToString();
                tbSuTextQ.Text = con.MELDERIA_SU_TEXT_Q.ToString();
                tbLrrpQ.Text = con.MELDERIA_LRRP_Q.ToString();
                tbMaxBusyQSize.Text = con.MAX_BUSY_Q_SIZE.ToString();
                txtMaxSuEntries.Text = con.MAX_SU_ENTRIES.ToString();
                txtMaxGroupEntries.Text = con.MAX_GROUP_ENTRIES.ToString();
                txtMaxSites.Text = con.MAX_SITES.ToString();
                txtNoRegResponses.Text = con.NO_REG_RESPONSES.ToString();
                txtNoAllowedDataSes.Text = con.NO_ALLOWED_DATA_SES.ToString();
                txtNumVoiceInbDataSess.Text = con.NO_ALLOWED_VOICE_SES.ToString();
                txtAttThZero.Text = con.ATT_TH_ZERO.ToString();
                txtAttThOne.Text = con.ATT_TH_ONE.ToString();
                txtAttThTwo.Text = con.ATT_TH_TWO.ToString();
                txtAttSampleMs.Text = con.ATT_SAMPLE_MS.ToString();
                txtXnlTimeout.Text = con.XNL_TIMEOUT.ToString();
                txtXnlRetires.Text = con.XNL_RETIRES.ToString();
                txtDataSchedulerInteravl.Text = con.DATA_SCHEDULER_INTERVAL_MS.ToString();
                txtDsStartupDelay.Text = con.DataScheduler_Startup_Delay.ToString();
                txtMaxResourceAge.Text = con.MAX_RESOURCE_AGE_SEC.ToString();
                txtResourceAgeSampleMs.Text = con.RESOURCE_AGE_SAMPLE_MS.ToString();
                txtSesWatchdogMs.Text = con.SESSION_WATCHDOG_INTERVAL_MS.ToString();
                txtCircIntervalMs.Text = con.CIRC_INTERVAL_MS.ToString();
                // Like the arbitration time, the override box starts equal to the CIRC interval
                // box, and overrideCirc remembers that text.
                txtSuInactivityTimeOverride.Text = overrideCirc = txtCircIntervalMs.Text;
                tbRebootDelayMs.Text = con.REBOOT_DELAY_MS.ToString();
                tbNetFacSite2SiteReadTimeoutMs.Text = con.NET_FAC_READ_TIMEOUT_MS.ToString();
                tbNetFacSite2NmReadTimeoutMs.Text = con.NET_FAC_SITE2NM_READ_TIMEOUT_MS.ToString();
                tbNetMsgSite2SiteTimeout.Text = con.NET_MSG_TIMEOUT.ToString();
                cbRepeatersOn.Checked = con.REPEATERS_ON;
                for (int i = 0; i < bsiCol.Length; i++)
                {
                    // bsiCol index i maps to row i mod 15 and column i div 15. Index 17 is row 2,
                    // column 1: the third interval.
                    bsiCol[i].Text = con.BSI_SCHEDULE_MINUTES[i % 15, i / 15].ToString();
                }
                for (int i = 0; i < fqwtCol.GetLength(0); i++)
                    for (int j = 0; j < fqwtCol.GetLength(1); j++)
                        for (int k = 0; k < fqwtCol.GetLength(2); k++)
                            fqwtCol[i, j, k].Text = con.FQWT[i, j, k].ToString();
                // The snapshots are taken after every control is filled, so the form starts clean
                // with no reboot pending.
                configDirty = GetConfigString();
                netDirty = GetNetworkSettings();
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a missing BSI box or an FQWT size mismatch, makes
                // FormLoadConfig treat the load as failed.
                return false;
            }
        }

        /// <summary>
        /// Keeps the field's old value when the text is not an int, so blank or bad text never
        /// overwrites the configuration.
        /// </summary>
        private static int ToInt(TextBox t, int old)
        {
            int v;
            return int.TryParse(t.Text, out v) ? v : old;
        }

        private static long ToLong(TextBox t, long old)
        {
            long v;
            return long.TryParse(t.Text, out v) ? v : old;
        }

        private static double ToDouble(TextBox t, double old)
        {
            double v;
            // double.TryParse uses the current culture, so the decimal separator follows the
            // machine's regional settings.
            return double.TryParse(t.Text, out v) ? v : old;
        }

        /// <summary>
        /// Copies the controls back into con and adccConfig; a box that holds no number leaves its
        /// field as it was. An override typed on the advanced tab wins over the first tab's
        /// value. airtimeCollectionEnabled is set when this save turns airtime collection on.
        /// </summary>
        private void UpdateModel()
        {
            con.LOCAL_SITE_ID = ToInt(txtLocalSiteId, con.LOCAL_SITE_ID);
            con.LOCAL_NET_ID = ToInt(txtLocalNetId, con.LOCAL_NET_ID);
            con.CC_ID = ToInt(txtCCPeerId, con.CC_ID);
            // The advanced box wins only when its text has changed since loading. If it was loaded
            // as "200" and the user types "250" there, 250 is stored whatever the first tab's box
            // holds.
            con.ARB_Q_TIME_MS = ToLong(tbAdvArbTime.Text != overrideArbTime ? tbAdvArbTime : txtArbTime, con.ARB_Q_TIME_MS);
            con.IS_ARBITRATING = chkIsArbitrating.Checked;
            con.MULTISITE_UDP_STARTING_PORT = ToInt(txtMultisiteUdpStartPort, con.MULTISITE_UDP_STARTING_PORT);
            con.MULTISITE_UDP_SOCKET_COUNT = ToInt(txtUdpSocketCount, con.MULTISITE_UDP_SOCKET_COUNT);
            con.MULTISITE_PING_INTERVAL = ToInt(txtMultisitePingInterval, con.MULTISITE_PING_INTERVAL);
            con.P2P_LISTEN_PORT = ToInt(txtP2pListenPort, con.P2P_LISTEN_PORT);
            adccConfig.ClientUdpStartPort = ToInt(txtClientUdpStartPort, adccConfig.ClientUdpStartPort);
            con.RDAC_LISTEN_PORT = ToInt(txtRdacListenPort, con.RDAC_LISTEN_PORT);
            // From this version on, neighbors are saved in the configuration. For older versions
            // btnSave_Click writes them into the local site record instead.
            if (con.Version >= 0x10005030029)
            {
                if (con.RF_NEIGHBOR_SITES == null)
                {
                    // Sized by MAX_NEIGHBOR_SITES. With fewer than five slots only those are
                    // filled, and with more the slots past the fifth keep their values.
                    con.RF_NEIGHBOR_SITES = new int[con.MAX_NEIGHBOR_SITES];
                }
                TextBox[] nb = { txtNeighborSite1, txtNeighborSite2, txtNeighborSite3, txtNeighborSite4, txtNeighborSite5 };
                for (int i = 0; i < nb.Length && i < con.RF_NEIGHBOR_SITES.Length; i++)
                {
                    con.RF_NEIGHBOR_SITES[i] = ToInt(nb[i], con.RF_NEIGHBOR_SITES[i]);
                }
            }
            con.GROUP_CALL_HANG_TIME_MS = ToLong(txtGroupCallTimer, con.GROUP_CALL_HANG_TIME_MS);
            con.PRIVATE_CALL_TIMER_MS = ToLong(txtPrivateCallTimer, con.PRIVATE_CALL_TIMER_MS);
            // The fallback is divided by 1000 before the multiply, so text that is not a number
            // keeps the stored value rounded down to whole seconds. "45" becomes 45000.
            con.EMERGENCY_CALL_TIMER_MS = ToLong(txtEmergencyCallTimer, con.EMERGENCY_CALL_TIMER_MS / 1000) * 1000;
            adccConfig.QUEUE_CALL_TIMEOUT_MS = ToLong(txtQueueCallTimeout, adccConfig.QUEUE_CALL_TIMEOUT_MS);
            con.CALL_END_HANG_TIME_MS = ToInt(txtCallEndHangTime, con.CALL_END_HANG_TIME_MS);
            con.CALL_ALERT_RETRY = ToLong(txtCsbkCallRetry, con.CALL_ALERT_RETRY);
            con.CALL_ALERT_RETRY_MS = ToLong(txtCsbkCallRetryInterval, con.CALL_ALERT_RETRY_MS);
            con.OTA_NETWORK_BYTE = ToInt(txtOtaNetByte, con.OTA_NETWORK_BYTE);
            con.OTA_GROUP_NETWORK_BYTE = ToInt(txtOtaGNetByte, con.OTA_GROUP_NETWORK_BYTE);
            con.OTA_MTU_BYTES = ToInt(txtOtaMtuBytes, con.OTA_MTU_BYTES);
            con.FRAGMENT_SIZE = ToInt(txtOtaFragment, con.FRAGMENT_SIZE);
            con.CONTROLLER_DMRII_ID = ToInt(txtDmr2Id, con.CONTROLLER_DMRII_ID);
            con.DMRII_DATA_ALL_CALL_ID = ToInt(txtAllCallId, con.DMRII_DATA_ALL_CALL_ID);
            con.DMRII_RAW_DATA_PORT = ToInt(txtRawDataPort, con.DMRII_RAW_DATA_PORT);
            // Must read EnableAirtimeFarming before the next line overwrites it, so it can see
            // that collection was off before this save.
            airtimeCollectionEnabled = cbAirtimeCollection.Checked && !adccConfig.EnableAirtimeFarming;
            adccConfig.EnableAirtimeFarming = cbAirtimeCollection.Checked;
            con.OTA_LRRP_PORT = ToInt(tbLrrpPort, con.OTA_LRRP_PORT);
            con.OTA_LRRP_CSBK_TRIES = ToInt(tbLrrpCsbkTries, con.OTA_LRRP_CSBK_TRIES);
            con.OTA_TEXT_PORT = ToInt(tbTextPort, con.OTA_TEXT_PORT);
            con.OTA_TELEMETRY_PORT = ToInt(tbTelemetryPort, con.OTA_TELEMETRY_PORT);
            con.OTA_RAW_PORT = ToInt(tbRawPort, con.OTA_RAW_PORT);
            con.TP_LRRP_LISTEN_PORT = ToInt(tbLrrpListenPort, con.TP_LRRP_LISTEN_PORT);
            con.TP_PN_LISTEN_PORT = ToInt(tbPnListenPort, con.TP_PN_LISTEN_PORT);
            con.TP_TEXT_LISTEN_PORT = ToInt(tbTextListenPort, con.TP_TEXT_LISTEN_PORT);
            con.TP_TELEMETRY_LISTEN_PORT = ToInt(tbTelemetryListenPort, con.TP_TELEMETRY_LISTEN_PORT);
            con.TP_RAW_LISTEN_PORT = ToInt(tbRawListenPort, con.TP_RAW_LISTEN_PORT);
            con.PN_SUBSCRIPTION_LIMIT_PER_SOCKET = ToInt(tbSubscriptionLimitPerSocket, con.PN_SUBSCRIPTION_LIMIT_PER_SOCKET);
            con.PN_SOCKET_LIMIT = ToInt(tbSocketLimit, con.PN_SOCKET_LIMIT);
            con.PN_SEND_DELAY_MS = ToInt(tbSendDelayMS, con.PN_SEND_DELAY_MS);
            con.TMS_MSG_LIMIT_PER_SU = ToInt(tbTmsMsgLimitPerSu, con.TMS_MSG_LIMIT_PER_SU);
            con.TP_LRRP_ENABLE_FIXED_RESPONSE_ADDR = cbLrrpFixedResp.Checked;
            con.TP_LRRP_FIXED_RESPONSE_ADDR = txtLrrpRespAddress.Text;
            con.TP_LRRP_FIXED_RESPONSE_PORT = ToInt(txtLrrpRespPort, con.TP_LRRP_FIXED_RESPONSE_PORT);
            con.LRRP_DELAY_BEFORE_SEND_MS = ToInt(txtLrrpDelay, con.LRRP_DELAY_BEFORE_SEND_MS);
            con.TP_TMS_ENABLE_FIXED_RESPONSE_ADDR = cbTmsFixedResp.Checked;
            con.TP_TMS_FIXED_RESPONSE_ADDR = txtTmsRespAddress.Text;
            con.TP_TMS_FIXED_RESPONSE_PORT = ToInt(txtTmsRespPort, con.TP_TMS_FIXED_RESPONSE_PORT);
            con.TMS_DELAY_BEFORE_SEND_MS = ToInt(txtTmsDelay, con.TMS_DELAY_BEFORE_SEND_MS);
            con.NTP_SERVER = cbNtpServer.Checked;
            con.NTP_SERVER_ADDRESS = tbNtpServerAddress.Text;
            con.NTP_CLIENT_UPDATE_INTERVAL_MS = ToInt(tbNtpClientUpdateIntervalMs, con.NTP_CLIENT_UPDATE_INTERVAL_MS);
            con.MELDERIA_NEIGHBOR_SESSION_Q = ToInt(tbNeighborSessionQ, con.MELDERIA_NEIGHBOR_SESSION_Q);
            con.MELDERIA_RADIO_EN_DIS_Q = ToInt(tbRadioEnDisQ, con.MELDERIA_RADIO_EN_DIS_Q);
            con.MELDERIA_CALL_ALERT_Q = ToInt(tbCallAlertQ, con.MELDERIA_CALL_ALERT_Q);
            con.MELDERIA_GROUP_FILE_TRANSFER_Q = ToInt(tbGroupFileTransferQ, con.MELDERIA_GROUP_FILE_TRANSFER_Q);
            con.MELDERIA_PRIVATE_CALL_QUERY_Q = ToInt(tbPrivateCallQueryQ, con.MELDERIA_PRIVATE_CALL_QUERY_Q);
            con.MELDERIA_REG_Q = ToInt(tbRegQ, con.MELDERIA_REG_Q);
            con.MELDERIA_SU_TEXT_Q = ToInt(tbSuTextQ, con.MELDERIA_SU_TEXT_Q);
            con.MELDERIA_LRRP_Q = ToInt(tbLrrpQ, con.MELDERIA_LRRP_Q);
            con.MAX_BUSY_Q_SIZE = ToInt(tbMaxBusyQSize, con.MAX_BUSY_Q_SIZE);
            con.MAX_SU_ENTRIES = ToInt(txtMaxSuEntries, con.MAX_SU_ENTRIES);
            con.MAX_GROUP_ENTRIES = ToInt(txtMaxGroupEntries, con.MAX_GROUP_ENTRIES);
            con.MAX_SITES = ToInt(txtMaxSites, con.MAX_SITES);
            con.NO_REG_RESPONSES = ToInt(txtNoRegResponses, con.NO_REG_RESPONSES);
            con.NO_ALLOWED_DATA_SES = ToInt(txtNoAllowedDataSes, con.NO_ALLOWED_DATA_SES);
            con.NO_ALLOWED_VOICE_SES = ToInt(txtNumVoiceInbDataSess, con.NO_ALLOWED_VOICE_SES);
            con.ATT_TH_ZERO = ToDouble(txtAttThZero, con.ATT_TH_ZERO);
            con.ATT_TH_ONE = ToDouble(txtAttThOne, con.ATT_TH_ONE);
            con.ATT_TH_TWO = ToDouble(txtAttThTwo, con.ATT_TH_TWO);
            con.ATT_SAMPLE_MS = ToInt(txtAttSampleMs, con.ATT_SAMPLE_MS);
            con.XNL_TIMEOUT = ToInt(txtXnlTimeout, con.XNL_TIMEOUT);
            con.XNL_RETIRES = ToInt(txtXnlRetires, con.XNL_RETIRES);
            con.DATA_SCHEDULER_INTERVAL_MS = ToInt(txtDataSchedulerInteravl, con.DATA_SCHEDULER_INTERVAL_MS);
            con.DataScheduler_Startup_Delay = ToInt(txtDsStartupDelay, con.DataScheduler_Startup_Delay);
            con.MAX_RESOURCE_AGE_SEC = ToLong(txtMaxResourceAge, con.MAX_RESOURCE_AGE_SEC);
            con.RESOURCE_AGE_SAMPLE_MS = ToLong(txtResourceAgeSampleMs, con.RESOURCE_AGE_SAMPLE_MS);
            con.SESSION_WATCHDOG_INTERVAL_MS = ToLong(txtSesWatchdogMs, con.SESSION_WATCHDOG_INTERVAL_MS);
            // Same override rule as the arbitration time: the advanced box's text is used only
            // when it differs from what was loaded.
            con.CIRC_INTERVAL_MS = ToLong(txtSuInactivityTimeOverride.Text != overrideCirc ? txtSuInactivityTimeOverride : txtCircIntervalMs, con.CIRC_INTERVAL_MS);
            con.REBOOT_DELAY_MS = ToInt(tbRebootDelayMs, con.REBOOT_DELAY_MS);
            con.NET_FAC_READ_TIMEOUT_MS = ToLong(tbNetFacSite2SiteReadTimeoutMs, con.NET_FAC_READ_TIMEOUT_MS);
            con.NET_FAC_SITE2NM_READ_TIMEOUT_MS = ToLong(tbNetFacSite2NmReadTimeoutMs, con.NET_FAC_SITE2NM_READ_TIMEOUT_MS);
            con.NET_MSG_TIMEOUT = ToInt(tbNetMsgSite2SiteTimeout, con.NET_MSG_TIMEOUT);
            con.REPEATERS_ON = cbRepeatersOn.Checked;
            for (int i = 0; i < bsiCol.Length; i++)
            {
                // The same index mapping as in UpdateView. The cast holds because LoadBsiControls
                // fills bsiCol only with the named text boxes.
                con.BSI_SCHEDULE_MINUTES[i % 15, i / 15] = ToInt((TextBox)bsiCol[i], con.BSI_SCHEDULE_MINUTES[i % 15, i / 15]);
            }
            for (int i = 0; i < fqwtCol.GetLength(0); i++)
                for (int j = 0; j < fqwtCol.GetLength(1); j++)
                    for (int k = 0; k < fqwtCol.GetLength(2); k++)
                        con.FQWT[i, j, k] = ToDouble(fqwtCol[i, j, k], con.FQWT[i, j, k]);
        }

        /// <summary>
        /// Every text box's text and every check box's state, in control order: the snapshot the
        /// dirty check compares with configDirty.
        /// </summary>
        private string GetConfigString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Control ctl in AllControls(this))
            {
                if (ctl is TextBox)
                {
                    // Text boxes add their text and check boxes "True" or "False", each value
                    // followed by '|'. Read-only boxes and added SNMP boxes are included.
                    sb.Append(ctl.Text).Append('|');
                }
                else if (ctl is CheckBox)
                {
                    sb.Append(((CheckBox)ctl).Checked).Append('|');
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The site's identity and its listening ports; a change to any of them needs a reboot.
        /// </summary>
        private string GetNetworkSettings()
        {
            // Joined with '|' in a fixed order. Only these thirteen fields decide rebootNeeded.
            return String.Join("|", new string[] { txtLocalSiteId.Text, txtLocalNetId.Text, txtTcpControlPort.Text,
                txtMultisiteUdpStartPort.Text, txtUdpSocketCount.Text, txtP2pListenPort.Text, txtClientUdpStartPort.Text,
                txtRdacListenPort.Text, tbLrrpListenPort.Text, tbPnListenPort.Text, tbTextListenPort.Text,
                tbTelemetryListenPort.Text, tbRawListenPort.Text });
        }

        /// <summary>
        /// Runs every field check, so each bad field shows its error at once; true when all pass.
        /// </summary>
        private bool CheckForErrors()
        {
            bool ok = ValLocalSiteId();
            ok &= ValLocalNetId();
            // The multisite, socket count and P2P checks each run the port conflict check, so it
            // runs up to three times here with the same inputs.
            ok &= ValMultisiteUdpStartPort();
            ok &= ValUdpSocketCount();
            ok &= ValMultisitePingInterval();
            ok &= ValCallTimer();
            ok &= ValPrivateCallTimer();
            ok &= ValQueueCallTimeout();
            ok &= ValEmergencyCallTimer();
            ok &= ValArbTime();
            ok &= ValOtaNetByte();
            ok &= ValOtaGNetByte();
            ok &= ValP2pListenPort();
            // A disabled peer ID box holds the channel index marker, which is saved unchanged and
            // so is not range-checked.
            if (txtCCPeerId.Enabled)
            {
                ok &= ValCCPeerId();
            }
            ok &= ValCsbkCallRetry();
            ok &= ValCsbkCallRetryInterval();
            ok &= ValNeighborSite1();
            ok &= ValNeighborSite2();
            ok &= ValNeighborSite3();
            ok &= ValNeighborSite4();
            ok &= ValNeighborSite5();
            ok &= ValTcpControlPort();
            ok &= ValNtpServerAddress();
            ok &= ValNtpClientUpdateIntervalMs();
            return ok;
        }

        /// <summary>
        /// Adds one more trap target box under the last one and returns it.
        /// </summary>
        private TextBox AddNewSnmpEntry()
        {
            TextBox t = new TextBox();
            // Boxes stack 26 pixels apart below txtSnmpIpAddress: the second at its top plus 26,
            // the third at plus 52.
            t.Location = new Point(txtSnmpIpAddress.Left, txtSnmpIpAddress.Top + numSnmpIps * 26);
            t.Size = txtSnmpIpAddress.Size;
            // ReadOnly is copied from txtSnmpIpAddress, so added boxes match it when the form was
            // made read-only before loading.
            t.ReadOnly = txtSnmpIpAddress.ReadOnly;
            gbSnmp.Controls.Add(t);
            numSnmpIps++;
            return t;
        }

        private void btnAddSnmpEntry_Click(object sender, EventArgs e)
        {
            // Boxes added by the button appear after SetupHooks has run, so the dirty check is
            // hooked here by hand.
            AddNewSnmpEntry().TextChanged += new EventHandler(CheckConfigDirty);
        }

        /// <summary>
        /// Closes without the unsaved-changes prompt and without asking for a reboot.
        /// </summary>
        public void ForceClose()
        {
            rs = RecordStatus.Clean;
            rebootNeeded = false;
            Close();
        }
    }
}

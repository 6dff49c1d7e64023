using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.UserRole;
using NnmMessaging.Util;
using Trident;
using static NnmMessaging.Translator;

namespace SollaTra.MultiSite
{
    /// <summary>
    /// Settings > MultiSite: the sites of the network as the site controller holds them, the
    /// local site among them. A site is added, saved and deleted on the controller at once, and
    /// the list is then read back from it.
    /// </summary>
    public partial class MelderiaMultiSiteConfigForm : Form
    {
        #region Private Variables

        private MelderiaConnection c;
        private MelderiaConfig config;
        private List<MelderiaSite> sites = new List<MelderiaSite>();
        private MelderiaSite curSite;           /**< the site in the detail panel */
        private bool curSiteIsNew;              /**< curSite is not on the controller yet */
        private int sortColumn = 1;
        private bool sortAscending = true;
        private bool rebootNeeded;
        private bool disconnectNeeded;

        #endregion

        #region Constructor

        /// <summary>
        /// The configuration gives the local site's IDs and the version, which sets how many sites
        /// the controller holds; a monitor only views the sites.
        /// </summary>
        public MelderiaMultiSiteConfigForm(MelderiaConnection c, UserRolesEnum role, MelderiaConfig config)
        {
            InitializeComponent();
            this.c = c;
            this.config = config;
            Lang.Translate(this);
            if (role == UserRolesEnum.MONITOR)
            {
                SetReadOnly();
            }
        }

        public ToolStrip ChildToolStrip
        {
            get { return toolStrip1; }
        }

        public ToolStripTextBox ChildSearchBox
        {
            get { return txtSearch; }
        }

        public ListView ChildListUsers
        {
            get { return lstSites; }
        }

        /// <summary>
        /// A saved change to the local site other than its address: the controller applies it
        /// when it restarts.
        /// </summary>
        public bool IsRebootNeeded
        {
            get { return rebootNeeded; }
        }

        /// <summary>
        /// The local site's IP address or port was changed: the connection has to be made anew
        /// at the new address.
        /// </summary>
        public bool IsDisconnectNeeded
        {
            get { return disconnectNeeded; }
        }

        /// <summary>
        /// The most sites, the local one included, that the controller's version holds.
        /// </summary>
        public int MaxSites
        {
            get { return CommonConfig.GetMaxMultiSitesPerVersion(config.Version); }
        }

        #endregion

        #region Site List

        /// <summary>
        /// The list is read once the form shows; without one the form closes.
        /// </summary>
        private void MelderiaMultiSiteConfigForm_Shown(object sender, EventArgs e)
        {
            if (!LoadSites())
            {
                Close();
            }
        }

        /// <summary>
        /// Reads the whole site list from the controller and shows it; when no list comes, the
        /// user may retry, else false.
        /// </summary>
        private bool LoadSites()
        {
            while (true)
            {
                NnmTrans t = new NnmTrans(c);
                t.SatisfyTimerOnMsgType = NnmSiteReturn.OP_CODE;
                NnmGetSite gets = new NnmGetSite();
                gets.UID.val = NnmGetSite.ALL_SITES;
                MelderiaNetMsg ret = t.SendWait(gets);
                if (ret is NnmSiteReturn)
                {
                    sites = MelderiaSite.ParseRecords(((NnmSiteReturn)ret).recs);
                    LiveSearch(txtSearch.Text);
                    return true;
                }
                if (!CheckAccess(ret) || MessageBox.Show(this, Lang.Get("@MelderiaMultiSiteConfigForm_KEY_1"), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_2"), MessageBoxButtons.RetryCancel) != DialogResult.Retry)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Lists the sites whose alias, site ID, IP address or note holds the text (in any case),
        /// in the list's sort order, and selects the first; false when no site is listed.
        /// </summary>
        public bool LiveSearch(string s)
        {
            s = s.ToLower();
            lstSites.BeginUpdate();
            lstSites.Items.Clear();
            foreach (MelderiaSite site in sites)
            {
                if (site.Alias.ToLower().Contains(s) || site.SiteId.ToString().Contains(s) || IpString(site.IP).Contains(s) || site.Note.ToLower().Contains(s))
                {
                    ListViewItem item = new ListViewItem(new string[] {
                        site.Alias,
                        site.SiteId.ToString(),
                        site.NetworkId.ToString(),
                        IpString(site.IP),
                        site.IPPort.ToString(),
                        site.Note.Replace(Environment.NewLine, " ") });
                    item.Tag = site;
                    lstSites.Items.Add(item);
                }
            }
            SortList();
            lstSites.EndUpdate();
            lblTotalSites.Text = String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_3"), lstSites.Items.Count, sites.Count, MaxSites);
            if (lstSites.Items.Count == 0)
            {
                ShowSite(null, false);
                return false;
            }
            lstSites.Items[0].Selected = true;
            ShowSite((MelderiaSite)lstSites.Items[0].Tag, false);
            return true;
        }

        /// <summary>
        /// Orders the listed sites on the sort column with SortWrapperSites: the site ID as a
        /// number, the other columns as text.
        /// </summary>
        private void SortList()
        {
            ArrayList sortArray = new ArrayList();
            foreach (ListViewItem item in lstSites.Items)
            {
                sortArray.Add(new SortWrapperSites(item, sortColumn));
            }
            sortArray.Sort(new SortWrapperSites.SortComparer(sortAscending));
            lstSites.Items.Clear();
            foreach (SortWrapperSites wrapper in sortArray)
            {
                lstSites.Items.Add(wrapper.sortItem);
            }
        }

        /// <summary>
        /// A second click on the same column reverses its order.
        /// </summary>
        private void lstSites_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            sortAscending = (e.Column == sortColumn) ? !sortAscending : true;
            sortColumn = e.Column;
            lstSites.BeginUpdate();
            SortList();
            lstSites.EndUpdate();
        }

        private void lstSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstSites.SelectedItems.Count > 0)
            {
                ShowSite((MelderiaSite)lstSites.SelectedItems[0].Tag, false);
            }
        }

        private void SelectSite(Tuuid uid)
        {
            foreach (ListViewItem item in lstSites.Items)
            {
                item.Selected = ((MelderiaSite)item.Tag).UID.Equals(uid);
                if (item.Selected)
                {
                    item.EnsureVisible();
                    ShowSite((MelderiaSite)item.Tag, false);
                }
            }
        }

        #endregion

        #region Site Details

        /// <summary>
        /// Fills the detail panel from the site; none empties and disables it.
        /// </summary>
        private void ShowSite(MelderiaSite site, bool isNew)
        {
            curSite = site;
            curSiteIsNew = isNew;
            pnlSiteDetails.Enabled = (site != null);
            if (site == null)
            {
                foreach (Control control in pnlSiteDetails.Controls)
                {
                    if (control is TextBox)
                    {
                        control.Text = "";
                    }
                }
                return;
            }
            txtAlias.Text = site.Alias;
            txtSiteId.Text = isNew ? "" : site.SiteId.ToString();
            txtNetworkId.Text = site.NetworkId.ToString();
            txtIpAddress.Text = IpString(site.IP);
            txtPort.Text = site.IPPort.ToString();
            List<string> neighbors = new List<string>();
            foreach (int id in site.NEIGHBOR_SITES)
            {
                if (id != 0)
                {
                    neighbors.Add(id.ToString());
                }
            }
            txtNeighborSites.Text = String.Join(", ", neighbors.ToArray());
            txtNote.Text = site.Note;
        }

        /// <summary>
        /// The local site is the record holding the configuration's site and network IDs.
        /// </summary>
        private bool IsLocal(MelderiaSite site)
        {
            return site.SiteId == config.LOCAL_SITE_ID && site.NetworkId == config.LOCAL_NET_ID;
        }

        private static string IpString(byte[] ip)
        {
            return new IPAddress(ip).ToString();
        }

        private bool ReadInt(TextBox box, Label label, int min, int max, out int value)
        {
            if (!int.TryParse(box.Text.Trim(), out value) || value < min || value > max)
            {
                MessageBox.Show(this, String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_4"), label.Text, min, max), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_5"));
                box.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// A copy of the site with the detail panel's values, or null (after telling the user)
        /// when one is not valid or the site ID is taken in that network.
        /// </summary>
        private MelderiaSite ReadSite()
        {
            int siteId, networkId, port;
            IPAddress ip;
            if (!ReadInt(txtSiteId, lblSiteId, 1, 65535, out siteId) || !ReadInt(txtNetworkId, lblNetworkId, 1, 4095, out networkId))
            {
                return null;
            }
            if (!IPAddress.TryParse(txtIpAddress.Text.Trim(), out ip) || ip.AddressFamily != AddressFamily.InterNetwork)
            {
                MessageBox.Show(this, Lang.Get("@MelderiaMultiSiteConfigForm_KEY_6"), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_5"));
                txtIpAddress.Focus();
                return null;
            }
            if (!ReadInt(txtPort, lblPort, 1, 65535, out port))
            {
                return null;
            }
            string[] neighbors = txtNeighborSites.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int[] neighborIds = new int[MelderiaSite.MAX_NEIGHBOR_SITES];
            for (int i = 0; i < neighbors.Length; i++)
            {
                if (i >= neighborIds.Length || !int.TryParse(neighbors[i], out neighborIds[i]) || neighborIds[i] < 1 || neighborIds[i] > 65535)
                {
                    MessageBox.Show(this, String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_7"), MelderiaSite.MAX_NEIGHBOR_SITES), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_5"));
                    txtNeighborSites.Focus();
                    return null;
                }
            }
            foreach (MelderiaSite other in sites)
            {
                if (other != curSite && other.SiteId == siteId && other.NetworkId == networkId)
                {
                    MessageBox.Show(this, String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_8"), siteId, networkId, other.Alias), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_5"));
                    txtSiteId.Focus();
                    return null;
                }
            }

            // Encoded and read back, so that a refused save leaves the listed site as it was.
            MemoryStream ms = new MemoryStream();
            curSite.Encode(ms);
            MelderiaSite site = MelderiaSite.ParseRecords(ms.ToArray())[0];
            site.Alias = txtAlias.Text.Trim();
            site.SiteId = siteId;
            site.NetworkId = networkId;
            site.SiteKey = MelderiaSite.MakeKey(networkId, siteId);
            site.IP = ip.GetAddressBytes();
            site.IPPort = port;
            site.NEIGHBOR_SITES = neighborIds;
            site.Note = txtNote.Text;
            return site;
        }

        #endregion

        #region Add, Save, Delete

        /// <summary>
        /// Starts a new site in the local network, unless the controller holds as many sites as
        /// its version allows.
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            if (sites.Count >= MaxSites)
            {
                MessageBox.Show(this, String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_9"), MaxSites), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_10"));
                return;
            }
            MelderiaSite site = new MelderiaSite();
            site.NetworkId = config.LOCAL_NET_ID;
            lstSites.SelectedItems.Clear();
            ShowSite(site, true);
            txtAlias.Focus();
        }

        /// <summary>
        /// Sends the site in the detail panel, new or changed, then reads the list back. A change
        /// to the local site is confirmed first: its address needs a new connection, anything
        /// else a reboot.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (curSite == null)
            {
                return;
            }
            MelderiaSite site = ReadSite();
            if (site == null)
            {
                return;
            }
            bool isLocal = !curSiteIsNew && IsLocal(curSite);
            if (isLocal && MessageBox.Show(this, Lang.Get("@MelderiaMultiSiteConfigForm_KEY_11"), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_12"), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            MelderiaNetMsg msg = curSiteIsNew ? (MelderiaNetMsg)new NnmNewSite(site) : new NnmSaveSite(site);
            MelderiaNetMsg ret = new NnmTrans(c).SendWait(msg);
            if (!(ret is NnmAck))
            {
                ShowFailure(ret, "@MelderiaMultiSiteConfigForm_KEY_13");
                return;
            }
            if (isLocal)
            {
                if (IpString(site.IP) != IpString(curSite.IP) || site.IPPort != curSite.IPPort)
                {
                    disconnectNeeded = true;
                }
                else
                {
                    rebootNeeded = true;
                }
            }
            if (LoadSites())
            {
                SelectSite(site.UID);
            }
        }

        /// <summary>
        /// Deletes the selected sites, in one message where the controller's version takes it,
        /// else one by one; the local site is never deleted here. A new site not yet saved is
        /// just dropped.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (curSiteIsNew)
            {
                LiveSearch(txtSearch.Text);
                return;
            }
            List<MelderiaSite> selected = new List<MelderiaSite>();
            foreach (ListViewItem item in lstSites.SelectedItems)
            {
                MelderiaSite site = (MelderiaSite)item.Tag;
                if (IsLocal(site))
                {
                    MessageBox.Show(this, Lang.Get("@MelderiaMultiSiteConfigForm_KEY_14"), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_15"));
                    return;
                }
                selected.Add(site);
            }
            if (selected.Count == 0 || MessageBox.Show(this, String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_16"), selected.Count), Lang.Get("@MelderiaMultiSiteConfigForm_KEY_15"), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            MelderiaNetMsg ret = null;
            if (config.Version >= CommonConfig.MINIMUM_VERSION_SUPPORTING_MULTISITE_ONE_SEND)
            {
                NnmRemoveMultiSites remove = new NnmRemoveMultiSites();
                foreach (MelderiaSite site in selected)
                {
                    remove.removeSites.Add(site.UID);
                }
                ret = new NnmTrans(c).SendWait(remove);
            }
            else
            {
                foreach (MelderiaSite site in selected)
                {
                    ret = new NnmTrans(c).SendWait(new NnmDeleteSite(site));
                    if (!(ret is NnmAck))
                    {
                        break;
                    }
                }
            }
            if (!(ret is NnmAck))
            {
                ShowFailure(ret, "@MelderiaMultiSiteConfigForm_KEY_17");
            }
            LoadSites();
        }

        /// <summary>
        /// Tells why the controller did not take a change: no answer, or its NAK's reason.
        /// </summary>
        private void ShowFailure(MelderiaNetMsg ret, string failureKey)
        {
            if (!CheckAccess(ret))
            {
                return;
            }
            string reason = Lang.Get("@MelderiaMultiSiteConfigForm_KEY_21");
            if (ret is NnmNak)
            {
                switch (((NnmNak)ret).NakReason)
                {
                    case NnmNak.NAK_REASONS.NR_SITE_EXISTS: reason = Lang.Get("@MelderiaMultiSiteConfigForm_KEY_18"); break;
                    case NnmNak.NAK_REASONS.NR_SITE_NOT_FOUND: reason = Lang.Get("@MelderiaMultiSiteConfigForm_KEY_19"); break;
                    default: reason = String.Format(Lang.Get("@MelderiaMultiSiteConfigForm_KEY_20"), ((NnmNak)ret).NakReasonCode); break;
                }
            }
            MessageBox.Show(this, Lang.Get(failureKey) + Environment.NewLine + reason, Lang.Get("@MelderiaMultiSiteConfigForm_KEY_5"));
        }

        /// <summary>
        /// False, after telling the user, when the controller denied the request to this login.
        /// </summary>
        private bool CheckAccess(MelderiaNetMsg msg)
        {
            if (msg is NnmNak && ((NnmNak)msg).NakReasonCode == (int)NnmNak.NAK_REASONS.NR_ACCESS_DENIED)
            {
                MessageBox.Show(this, Lang.Get("@Main_KEY_54"));
                return false;
            }
            return true;
        }

        private void SetReadOnly()
        {
            foreach (ToolStripItem item in new ToolStripItem[] { tsbtnNew, tsbtnSave, tsbtnDelete, newToolStripMenuItem, saveToolStripMenuItem, deleteToolStripMenuItem })
            {
                item.Enabled = false;
            }
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            foreach (Control control in pnlSiteDetails.Controls)
            {
                if (control is TextBox)
                {
                    ((TextBox)control).ReadOnly = true;
                }
            }
        }

        #endregion
    }
}

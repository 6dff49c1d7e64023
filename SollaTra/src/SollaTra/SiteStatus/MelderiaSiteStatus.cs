/*
 * Shows every site of the network in a list, with whether the local site is connected to it. Load
 * translates the form's texts. Shown and the Refresh button both call LoadSiteStatus, which clears
 * the list and sends one request for all sites. It then sends one status request per site and adds
 * one row for each. The connection and local site id come from the constructor, and every request
 * uses them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace SollaTra.SiteStatus
{
    /// <summary>
    /// Site Control > Status: lists the network's sites and whether the local site is connected
    /// to each of them.
    /// </summary>
    public partial class MelderiaSiteStatus : Form
    {
        private MelderiaConnection con;
        private int localSiteId;

        public MelderiaSiteStatus(MelderiaConnection con, int localSiteId)
        {
            InitializeComponent();
            this.con = con;
            this.localSiteId = localSiteId;
        }

        /// <summary>
        /// Fetches the site list (NnmGetSite), then asks the status of each site in turn
        /// (NnmSiteStatusReq). The local site is listed even when the list lacks it.
        /// </summary>
        private void LoadSiteStatus()
        {
            // The cursor is reset in two places, before the error box and at the end, because
            // these are the method's two ways out.
            this.Cursor = Cursors.WaitCursor;
            lstSites.Items.Clear();

            NnmTrans t = new NnmTrans(con);
            NnmGetSite gets = new NnmGetSite();
            gets.UID.val = NnmGetSite.ALL_SITES;
            // Because of "as", any reply that is not an NnmSiteReturn arrives here as null. It is
            // handled as a failure: the list stays empty and an error is shown.
            NnmSiteReturn ret = t.SendWait(gets) as NnmSiteReturn;
            if (ret == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Lang.Get("@MelderiaSiteStatus_KEY_1"));
                return;
            }

            List<MelderiaSite> records = MelderiaSite.ParseRecords(ret.recs);
            // When the parsed records hold no entry with the local id, a record with only SiteId
            // set is put first. The local site then still gets a row and its own status request.
            if (!records.Exists(s => s.SiteId == localSiteId))
            {
                MelderiaSite local = new MelderiaSite();
                local.SiteId = localSiteId;
                records.Insert(0, local);
            }

            foreach (MelderiaSite s in records)
            {
                MelderiaSiteExtConnected site = new MelderiaSiteExtConnected(s);
                // Each status request runs in its own NnmTrans on the same connection.
                t = new NnmTrans(con);
                NnmSiteStatusReq req = new NnmSiteStatusReq();
                req.SiteNo = s.SiteId;
                NnmSiteStatus status = t.SendWait(req) as NnmSiteStatus;
                // If no NnmSiteStatus comes back, the row keeps this text, and the flags stay as
                // the MelderiaSiteExtConnected constructor left them.
                string state = Lang.Get("@MelderiaSiteStatus_KEY_2");
                if (status != null)
                {
                    site.IsConnected = status.IsConnected;
                    site.IpMismatched = status.IpMismatched;
                    state = GetStatusString(site);
                }
                AddSiteRow(site, state);
            }
            this.Cursor = Cursors.Default;
        }

        private string GetStatusString(MelderiaSiteExtConnected site)
        {
            // A connected site whose IP is mismatched gets the KEY_3 text followed by the KEY_5
            // text.
            string state = Lang.Get(site.IsConnected ? "@MelderiaSiteStatus_KEY_3" : "@MelderiaSiteStatus_KEY_4");
            if (site.IpMismatched)
            {
                state += Lang.Get("@MelderiaSiteStatus_KEY_5");
            }
            return state;
        }

        private void AddSiteRow(MelderiaSiteExtConnected site, string state)
        {
            string siteNo = site.SiteId.ToString();
            if (site.SiteId == localSiteId)
            {
                siteNo += Lang.Get("@MelderiaSiteStatus_KEY_6");
            }
            ListViewItem item = new ListViewItem(siteNo);
            item.SubItems.Add(site.Alias);
            item.SubItems.Add(string.Join(".", Array.ConvertAll(site.IP, b => b.ToString())));
            item.SubItems.Add(state);
            // A row is green only when the site is connected and its IP matches; every other row
            // is red.
            item.ForeColor = site.IsConnected && !site.IpMismatched ? Color.DarkGreen : Color.DarkRed;
            item.Tag = site;
            lstSites.Items.Add(item);
        }

        private void MelderiaSiteStatus_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }

        /// <summary>
        /// The requests run from Shown, after Load has translated the texts, so the form is already
        /// visible while the list fills.
        /// </summary>
        private void MelderiaSiteStatus_Shown(object sender, EventArgs e)
        {
            LoadSiteStatus();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSiteStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

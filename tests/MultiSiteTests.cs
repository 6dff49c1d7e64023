/*
 * Drives the MultiSite window through Main's merged tool strip against a StandIn site. Each test
 * then checks the site's own records rather than only the window. `Open` waits for the list to
 * fill before a test acts. `Held` reads one record back by id, and the message-box timer collects
 * the titles of the boxes a step raises. The theory checks the per-version site limit directly on
 * CommonConfig.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Util;
using SollaTra.MultiSite;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Settings > MultiSite, opened from Main's menu while Main is connected to the stand-in.
    /// </summary>
    public class MultiSiteTests
    {
        /// <summary>
        /// Clicks the menu, takes the only MultiSite MDI child and waits until its list has at
        /// least one row, so later steps act on loaded data.
        /// </summary>
        static MelderiaMultiSiteConfigForm Open(Main main)
        {
            Ui.Click(main, "multiSiteToolStripMenuItem");
            MelderiaMultiSiteConfigForm form = main.MdiChildren.OfType<MelderiaMultiSiteConfigForm>().Single();
            Assert.True(Ui.PumpUntil(() => form.ChildListUsers.Items.Count > 0));
            return form;
        }

        /// <summary>
        /// Returns null when the site holds no record with that id, which is how the delete step is
        /// confirmed.
        /// </summary>
        static MelderiaSite Held(StandIn site, int siteId)
        {
            return site.Site.SiteRecords.SingleOrDefault(s => s.SiteId == siteId);
        }

        [Fact]
        public void ASiteIsAddedChangedFoundAndDeleted()
        {
            // Every message box is answered Yes: a failure's box ends the step, not the test.
            List<string> boxes = new List<string>();
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            using (Ui.AnswerMessageBox(DialogResult.Yes, boxes, 5))
            {
                MelderiaMultiSiteConfigForm form = Open(main);
                Assert.Equal(2, form.ChildListUsers.Items.Count);

                Ui.Click(main, "tsbtnNew");
                Ui.Type(form, "txtAlias", "South Valley");
                Ui.Type(form, "txtSiteId", "3");
                Ui.Type(form, "txtIpAddress", "10.0.0.3");
                // The text "2, 252" is parsed with its space, and the stored array is padded with
                // zeros to eight entries.
                Ui.Type(form, "txtNeighborSites", "2, 252");
                Ui.Click(main, "tsbtnSave");
                Assert.True(Ui.PumpUntil(() => form.ChildListUsers.Items.Count == 3));
                Assert.Equal(new byte[] { 10, 0, 0, 3 }, Held(site, 3).IP);
                Assert.Equal(new[] { 2, 252, 0, 0, 0, 0, 0, 0 }, Held(site, 3).NEIGHBOR_SITES);

                Ui.Type(form, "txtNote", "hill top");
                // This is the form's own Save button, not the merged tool strip's tsbtnSave, and
                // it must save the note alone.
                Ui.Press(form, "btnSave");
                Assert.True(Ui.PumpUntil(() => Held(site, 3).Note == "hill top"));
                form.Close();
                // Closing the form must take its merged items back out of Main's tool strip.
                Assert.Empty(Ui.Find<ToolStrip>(main, "toolStrip1").Items);
                form = Open(main);
                // "VALLEY" matches "South Valley", so the search ignores case.
                form.ChildSearchBox.Text = "VALLEY";
                Assert.Equal(new[] { "South Valley" }, form.ChildListUsers.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("hill top", form.Controls.Find("txtNote", true)[0].Text);

                Ui.Click(main, "tsbtnDelete");
                Assert.True(Ui.PumpUntil(() => Held(site, 3) == null));
                Assert.Equal(2, site.Site.SiteRecords.Count);
                Assert.Equal(new[] { "Delete Site" }, boxes);
            }
        }

        [Fact]
        public void NoSiteIsAddedPastTheVersionsLimit()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                int max = CommonConfig.GetMaxMultiSitesPerVersion(site.Site.Config.Version);
                // Adds bare records with ids from 10 upward until the site holds exactly the
                // version's maximum.
                for (int id = 10; site.Site.SiteRecords.Count < max; id++)
                {
                    MelderiaSite extra = new MelderiaSite();
                    extra.SiteId = id;
                    site.Site.SiteRecords.Add(extra);
                }
                MelderiaMultiSiteConfigForm form = Open(main);
                List<string> boxes = new List<string>();
                using (Ui.AnswerMessageBox(DialogResult.OK, boxes))
                {
                    Ui.Click(main, "tsbtnNew");
                }
                Assert.Equal(new[] { "Site Limit Reached" }, boxes);
                // After the limit box, the site id box is not cleared, so the window has not
                // switched to a blank new record.
                Assert.NotEqual("", form.Controls.Find("txtSiteId", true)[0].Text);
            }
        }

        [Theory]
        [InlineData(CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES - 1, 6)]
        [InlineData(CommonConfig.MINIMUM_VERISON_SUPPORTING_11_FEATURES, 20)]
        [InlineData(CommonConfig.MINIMUM_VERISON_SUPPORTING_12_FEATURES, 35)]
        public void TheLimitRisesWithTheVersion(long version, int max)
        {
            // InlineData cannot hold a ulong constant expression here, so the version arrives as
            // long and is cast back.
            Assert.Equal(max, CommonConfig.GetMaxMultiSitesPerVersion((ulong)version));
        }
    }
}

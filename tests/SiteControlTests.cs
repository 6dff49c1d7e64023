/*
 * Opens four site-control windows from Main's menu against a StandIn site and checks each one's
 * effect on the site itself. The windows covered are status, clock, network settings and password.
 * Message boxes are answered by Ui timers and their titles are collected, so a count of titles
 * shows how many boxes a step raised. The network test ends with Main closing itself after it
 * disconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SollaTra;
using SollaTra.MelderiaDateTime;
using SollaTra.SiteStatus;
using XrtConfigurationTool;
using XrtConfigurationTool.Config;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Site Control > Status, Settings > Date & Time, Network > Settings and Site Control > Change
    /// Password, each opened from Main's menu while Main is connected to the stand-in.
    /// </summary>
    public class SiteControlTests
    {
        /// <summary>
        /// The return of PumpUntil is ignored here, so a window that never shows is caught by the
        /// caller's later waits instead.
        /// </summary>
        static T Open<T>(Main main, string menuItem) where T : Form
        {
            Ui.Click(main, menuItem);
            T form = main.MdiChildren.OfType<T>().Single();
            Ui.PumpUntil(() => form.Visible);
            return form;
        }

        [Fact]
        public void StatusListsTheSitesAndTheirLinks()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            using (Ui.AnswerMessageBox(DialogResult.OK)) // no box is expected: this only keeps a failure from hanging
            {
                MelderiaSiteStatus f = Open<MelderiaSiteStatus>(main, "statusToolStripMenuItem");
                ListView sites = (ListView)Ui.Find<Control>(f, "lstSites");
                Assert.True(Ui.PumpUntil(() => sites.Items.Count > 0));
                // The local site's row is found by its text starting with LOCAL_SITE_ID and a
                // space. Column 3 holds the link state.
                ListViewItem local = sites.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith(site.Site.Config.LOCAL_SITE_ID + " "));
                Assert.Equal("Connected", local.SubItems[3].Text);
            }
        }

        [Fact]
        public void DateAndTimeSetOnTheSiteIsShownAgain()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                DateTimeForm f = Open<DateTimeForm>(main, "dateTimeToolStripMenuItem");
                Control shown = Ui.Find<Control>(f, "txtSiteTime");
                // The site time box is empty until the first reading arrives, so the test waits
                // for any text before setting a new time.
                Assert.True(Ui.PumpUntil(() => shown.Text != ""));
                ((DateTimePicker)Ui.Find<Control>(f, "dtpNewTime")).Value = new DateTime(2031, 2, 3, 4, 5, 6);
                Ui.Press(f, "btnSet");
                // Only the tens digit of the seconds is fixed, which allows up to nine seconds to
                // pass between setting and showing.
                Assert.StartsWith("2031-02-03 04:05:0", shown.Text);
                // The site's clock offset applied to the current time must land 0 to 10 seconds
                // after the picked time, the seconds that passed since it was set.
                Assert.InRange((DateTime.Now + site.Site.ClockOffset - new DateTime(2031, 2, 3, 4, 5, 6)).TotalSeconds, 0, 10);
            }
        }

        [Fact]
        public void NetworkSettingsRefuseANonAddressAndANewAddressDisconnects()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                XrtMelderiaNetConfigForm f = Open<XrtMelderiaNetConfigForm>(main, "settingsToolStripMenuItem1");
                Assert.True(Ui.PumpUntil(() => Ui.Find<Control>(f, "txtHostIp").Text == site.Site.HostIp));
                List<string> boxes = new List<string>();
                // Two boxes may be answered, but only the bad gateway's box is expected. An octet
                // of 256 is out of range, so nothing reaches the site.
                Ui.AnswerMessageBox(DialogResult.OK, boxes, 2);
                Ui.Type(f, "txtGateway", "10.0.0.256");
                Ui.Press(f, "btnSave");
                Assert.Single(boxes);
                Assert.NotEqual("10.0.0.256", site.Site.Gateway);

                Ui.Type(f, "txtGateway", "10.0.0.254");
                Ui.Type(f, "txtHostIp", "10.0.0.2");
                Ui.Press(f, "btnSave");
                Assert.Equal("10.0.0.2", site.Site.HostIp);
                Assert.Equal("10.0.0.254", site.Site.Gateway);
                // A changed host address sets the form's disconnect flag, after which Main drops
                // the link.
                Assert.True(f.disconnect);
                // A command-line session ends once Main has disconnected.
                Assert.True(Ui.PumpUntil(() => main.IsDisposed));
            }
        }

        [Fact]
        public void ChangePasswordRefusesTwoDifferentEntriesAndThenSetsTheSitesPassword()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                string old = site.Site.Password;
                FrmChangePassword f = Open<FrmChangePassword>(main, "changePasswordToolStripMenuItem");
                List<string> boxes = new List<string>();
                // The mismatched confirmation must raise exactly one box and leave the site's
                // password as it was.
                Ui.AnswerMessageBox(DialogResult.OK, boxes, 2);
                Ui.Type(f, "txtNewPassword", "n3w");
                Ui.Type(f, "txtConfirmPassword", "n3x");
                Ui.Press(f, "btnOk");
                Assert.Single(boxes);
                Assert.Equal(old, site.Site.Password);

                Ui.Type(f, "txtConfirmPassword", "n3w");
                Ui.Press(f, "btnOk");
                Assert.Equal("n3w", site.Site.Password);
                Assert.True(f.IsSuccessfulChange);
                Assert.Equal("n3w", f.NewLoginCredentials.Password);
            }
        }
    }
}

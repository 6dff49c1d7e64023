/*
 * Drives the configuration window end to end through Main. Each test starts a StandIn site,
 * connects Main to it and opens the window from the menu. It then types into controls by name,
 * presses buttons and answers message boxes through the Ui helpers. Results are checked on the
 * site's own state, either its Config values or its encoded bytes, so a change counts only if it
 * reached the site. Message-box and window-shown hooks are installed before the action that raises
 * the dialog, and their lists record the strings seen so the asserts can check which questions
 * were asked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SollaTra.Config;
using SollaTra.Password;
using SollaTra.Reboot;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Settings > Configuration against the stand-in site: saving, the field and port checks, the
    /// dirty check and the closes that depend on it, and the advanced tab's password.
    /// </summary>
    public class ConfigFormTests
    {
        /// <summary>Main connected by command-line token; its configuration window opened from the menu.</summary>
        static MelderiaConfigForm Open(StandIn site, out Main main, params string[] more)
        {
            // Extra arguments are passed through to Ui.OpenConnected, which is how the
            // advanced-tab test adds its command-line switch.
            main = Ui.OpenConnected(site, more);
            Ui.Click(main, "configurationToolStripMenuItem");
            MelderiaConfigForm f = main.MdiChildren.OfType<MelderiaConfigForm>().Single();
            // The window's fields are filled after it opens, so the pump waits until the site ID
            // box has text before any test reads or types into it.
            Assert.True(Ui.PumpUntil(() => f.Controls.Find("txtLocalSiteId", true)[0].Text != ""));
            return f;
        }

        /// <summary>
        /// Encodes the site's current configuration to bytes, a snapshot that can be compared whole
        /// to show that nothing at all was saved.
        /// </summary>
        static byte[] Saved(StandIn site)
        {
            MemoryStream ms = new MemoryStream();
            site.Site.Config.Encode(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Find with true searches nested containers, and [0] throws if no control has that name.
        /// </summary>
        static bool Enabled(Form f, string name)
        {
            return f.Controls.Find(name, true)[0].Enabled;
        }

        [Fact]
        public void SavedValuesReachTheSiteAndANetworkChangeRebootsIt()
        {
            using (StandIn site = new StandIn())
            {
                // no ADCC configuration from the site fails the load, so no save can send a default one
                NnmMessaging.Adcc.AdccConfiguration adcc = site.Site.Adcc;
                // The ADCC configuration is removed only for this first open and is put back
                // before the real window is opened below.
                site.Site.Adcc = null;
                List<string> failed = new List<string>();
                using (Main m = Ui.OpenConnected(site))
                using (Ui.AnswerMessageBox(DialogResult.Cancel, failed))
                {
                    Ui.Click(m, "configurationToolStripMenuItem");
                    // The wait itself is not asserted; if it times out, the list check on the next
                    // line reports what was or was not shown.
                    Ui.PumpUntil(() => failed.Count > 0, 5000);
                    Assert.Equal(new[] { "Error loading configuration" }, failed);
                    // After the load error, the window closes itself and leaves Main with no MDI
                    // children.
                    Assert.True(Ui.PumpUntil(() => m.MdiChildren.Length == 0));
                }
                site.Site.Adcc = adcc;

                Main main;
                MelderiaConfigForm f = Open(site, out main);
                List<string> asked = new List<string>();
                bool rebooting = false;
                using (main)
                using (Ui.AnswerMessageBox(DialogResult.Yes, asked, 10))
                using (Ui.WhenShown<FrmRebootStatus>(r => { rebooting = true; r.Close(); }, 10))
                {
                    // A retry interval is not a network setting, so this save goes through with no
                    // question, asked stays empty and the window stays open.
                    Ui.Type(f, "txtCsbkCallRetryInterval", "2400");
                    Ui.Press(f, "btnSave");
                    Assert.Equal(2400, site.Site.Config.CALL_ALERT_RETRY_MS);
                    Assert.Empty(asked);
                    Assert.False(f.IsDisposed);

                    // the network ID needs a reboot: asked first, then saved, then Main reboots
                    Ui.Type(f, "txtLocalNetId", "7");
                    Ui.Press(f, "btnSave");
                    // The reboot window is closed as soon as it appears, so the flag is the only
                    // proof that Main started a reboot.
                    Assert.True(Ui.PumpUntil(() => rebooting));
                    Assert.Equal(new[] { "Warning!" }, asked);
                    Assert.Equal(7, site.Site.Config.LOCAL_NET_ID);
                    // The new network ID must also appear in the site record whose SiteId is the
                    // local site, not only in Config.
                    Assert.Equal(7, site.Site.SiteRecords.Single(s => s.SiteId == site.Site.Config.LOCAL_SITE_ID).NetworkId);
                }
            }
        }

        [Fact]
        public void ValuesOutOfRangeOrOnATakenPortShowTheirErrorAndNothingIsSaved()
        {
            using (StandIn site = new StandIn())
            {
                Main main;
                MelderiaConfigForm f = Open(site, out main);
                using (main)
                using (Ui.AnswerMessageBox(DialogResult.Yes, null, 100))
                using (Ui.WhenShown<FrmRebootStatus>(r => r.Close(), 100))
                {
                    // The form's ErrorProvider is private, so it is read by reflection under the
                    // field name siteConfigErr, and renaming that field breaks this test.
                    ErrorProvider errors = (ErrorProvider)typeof(MelderiaConfigForm)
                        .GetField("siteConfigErr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    // Taken once, so every case must leave the encoded configuration byte-for-byte
                    // equal to it.
                    byte[] before = Saved(site);
                    string[][] cases =
                    {
                        new[] { "txtLocalSiteId", "250" },          // below 251
                        new[] { "txtGroupCallTimer", "3s" },        // not a number
                        new[] { "txtTcpControlPort", "4444" },      // a port the site keeps for itself
                        new[] { "txtTcpControlPort", "4005" },      // the PN listen port
                        new[] { "txtClientUdpStartPort", "46010" }, // inside the multisite UDP ports
                    };
                    foreach (string[] c in cases)
                    {
                        Control box = f.Controls.Find(c[0], true)[0];
                        // The valid text is kept and typed back after the case, so only one bad
                        // field is present at a time.
                        string good = box.Text;
                        Ui.Type(f, c[0], c[1]);
                        Ui.Press(f, "btnSave");
                        // A non-empty error on that box shows the check caught the value, and the
                        // message names the field and value if it did not.
                        Assert.True(errors.GetError(box) != "", c[0] + " " + c[1]);
                        Assert.Equal(before, Saved(site));
                        Ui.Type(f, c[0], good);
                    }
                }
            }
        }

        [Fact]
        public void OnlyAChangedValueIsSavedOrAskedAboutAndDisconnectClosesWithoutAsking()
        {
            using (StandIn site = new StandIn())
            {
                Main main;
                MelderiaConfigForm f = Open(site, out main);
                using (main)
                {
                    // Save is enabled only while a field differs from what was loaded: typing 4071
                    // enables it, and typing 4061 back disables it, so the dirty check compares
                    // values rather than tracking edits.
                    Assert.False(Enabled(f, "btnSave"));
                    Ui.Type(f, "tbTextPort", "4071");
                    Assert.True(Enabled(f, "btnSave"));
                    Ui.Type(f, "tbTextPort", "4061");
                    Assert.False(Enabled(f, "btnSave"));

                    // closing with a change pending asks; No keeps the window
                    List<string> asked = new List<string>();
                    Ui.Type(f, "txtLocalNetId", "9");
                    Ui.AnswerMessageBox(DialogResult.No, asked);
                    f.Close();
                    Ui.PumpUntil(() => asked.Count > 0, 2000);
                    Assert.Equal(new[] { "Changes have not been saved!" }, asked);
                    Assert.False(f.IsDisposed);

                    // a disconnect closes it with neither that question nor the reboot
                    asked.Clear();
                    using (Ui.AnswerMessageBox(DialogResult.No, asked))
                    {
                        Ui.Click(main, "disconnectToolStripMenuItem1");
                        Assert.True(Ui.PumpUntil(() => f.IsDisposed));
                        // Pumps for up to 1000 ms so that any late question would still be
                        // recorded before asked is checked.
                        Ui.PumpUntil(() => asked.Count > 0, 1000);
                    }
                    Assert.Empty(asked);
                    // The net ID is still 1, so the pending change to 9 was dropped by the
                    // disconnect and not saved.
                    Assert.Equal(1, site.Site.Config.LOCAL_NET_ID);
                }
            }
        }

        [Fact]
        public void TheAdvancedTabNeedsItsSwitchAndItsPassword()
        {
            using (StandIn site = new StandIn())
            {
                Main main;
                MelderiaConfigForm f = Open(site, out main);
                using (main)
                {
                    TabControl tabs = (TabControl)f.Controls.Find("ConfigTabs", true)[0];
                    // Without the switch there is no Advanced page, so index 1 is an ordinary tab
                    // and selecting it asks for no password.
                    Assert.DoesNotContain("Advanced", tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                    bool asked = false;
                    using (Ui.WhenShown<PasswordForm>(p => { asked = true; p.Close(); }))
                    {
                        tabs.SelectedIndex = 1;
                    }
                    Assert.False(asked);
                    Assert.Equal(1, tabs.SelectedIndex);
                }
                // A second connection, this time given -ENABLEADVANCEDCONFIGTAB, which adds the
                // Advanced page.
                f = Open(site, out main, "", "-ENABLEADVANCEDCONFIGTAB");
                using (main)
                {
                    TabControl tabs = (TabControl)f.Controls.Find("ConfigTabs", true)[0];
                    Assert.Contains("Advanced", tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                    List<string> said = new List<string>();
                    Ui.WhenShown<PasswordForm>(p => { Ui.Type(p, "txtPassword", site.Site.Password); Ui.Press(p, "btnOk"); });
                    Ui.AnswerMessageBox(DialogResult.OK, said);
                    // Even with the site's correct password entered, the selection falls back to
                    // the first tab and exactly one message box is shown.
                    tabs.SelectedIndex = 2;
                    Ui.PumpUntil(() => said.Count > 0, 2000);
                    Assert.Equal(0, tabs.SelectedIndex);
                    Assert.Single(said);
                }
            }
        }
    }
}

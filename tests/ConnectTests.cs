/*
 * Drives Main's connection paths against a StandIn site: a command-line token, Connect > Socket
 * followed by the Login form, three failed logins, disconnecting, and malformed arguments.
 * ConnectAndLogIn registers its dialog handlers with Ui.WhenShown before clicking the menu item,
 * so they are in place when the socket and login dialogs open. Each test then reads the outcome
 * from status strip labels and menu states.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SollaTra;
using SollaTra.Connect;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Connecting Main to the stand-in site: by command-line token, and by Connect > Socket with
    /// the login; then disconnecting.
    /// </summary>
    public class ConnectTests
    {
        static string SiteNumber(Main main)
        {
            // The label that shows "Site Number: " plus the number while connected and is empty
            // after a failed login.
            return Ui.Item(main, "tssSiteNumber").Text;
        }

        /// <summary>Connect > Socket to the stand-in, then logs in with the password, `times` times.</summary>
        static void ConnectAndLogIn(Main main, StandIn site, string password, int times = 1)
        {
            Ui.WhenShown<SocketConnectForm>(f =>
            {
                Ui.Type(f, "cbHost", "127.0.0.1");
                Ui.Type(f, "cbPort", site.Port.ToString());
                Ui.Press(f, "btnConnect");
            });
            // The times argument lets the same handler answer the Login form repeatedly, as the
            // three-try test needs.
            Ui.WhenShown<Login>(f =>
            {
                Ui.Type(f, "txtUsername", site.Site.UserName);
                Ui.Type(f, "txtPassword", password);
                Ui.Press(f, "btnLogin");
            }, times);
            Ui.Click(main, "socketToolStripMenuItem");
        }

        [Fact]
        public void CommandLineTokenConnectsWithoutADialog()
        {
            // Main gets the site's first token, user name, host, port and the other arguments in
            // the order its constructor reads them; no dialog is answered.
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenMain(site.Site.Tokens[0], "admin", "0", "127.0.0.1", site.Port.ToString(), "false"))
            {
                Assert.True(Ui.PumpUntil(() => Ui.LoggedIn(main)));
                Assert.Equal("Site Number: " + site.Site.Config.LOCAL_SITE_ID, SiteNumber(main));
                Assert.True(Ui.Item(main, "settingsToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void LoginWithTheRightPasswordShowsTheSite()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenMain())
            {
                ConnectAndLogIn(main, site, site.Site.Password);
                Assert.True(Ui.PumpUntil(() => Ui.LoggedIn(main)));
                Assert.Equal("Site Number: " + site.Site.Config.LOCAL_SITE_ID, SiteNumber(main));
                Assert.StartsWith("Site Firmware Version: ", Ui.Item(main, "tssSiteVersion").Text);
            }
        }

        [Fact]
        public void AWrongPasswordThreeTimesEndsDisconnected()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenMain())
            {
                List<string> boxes = new List<string>();
                // Answers the next three message boxes with Yes and records their texts in boxes,
                // in order.
                Ui.AnswerMessageBox(DialogResult.Yes, boxes, 3);
                ConnectAndLogIn(main, site, "wrong", 3);
                // Waits for all three boxes and for the Connect menu to reappear, which marks the
                // connection as dropped.
                Assert.True(Ui.PumpUntil(() => boxes.Count == 3 && Ui.Item(main, "connectToolStripMenuItem").Available));
                // The first two failures each bring back the Login form; the third box ends the
                // attempts.
                Assert.Equal(new[] { "Invalid Username/Password Combination", "Invalid Username/Password Combination", "Connection Attempts Exhausted" }, boxes);
                Assert.Equal("Disconnected", Ui.Item(main, "tssStatus").Text);
                Assert.Equal("", SiteNumber(main));
            }
        }

        [Fact]
        public void DisconnectRestoresTheDefaultTitleAndMenus()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenMain())
            {
                ConnectAndLogIn(main, site, site.Site.Password);
                Assert.True(Ui.PumpUntil(() => Ui.LoggedIn(main)));
                Ui.Click(main, "disconnectToolStripMenuItem1");
                // Disconnecting puts back the title Main had before any site was shown.
                Assert.Equal(main.DefaultTitle, main.Text);
                Assert.Equal("Disconnected", Ui.Item(main, "tssStatus").Text);
                Assert.True(Ui.Item(main, "connectToolStripMenuItem").Available);
                Assert.False(Ui.Item(main, "settingsToolStripMenuItem").Enabled);
            }
        }
    
        [Fact]
        public void BadCommandLineArgumentsShowTheMessageAndCloseMain()
        {
            // Main is built directly here rather than through Ui.OpenMain, so the language pack is
            // loaded first.
            Ui.LoadPack();
            List<string> boxes = new List<string>();
            Ui.AnswerMessageBox(DialogResult.OK, boxes);
            // These arguments are rejected inside the constructor: exactly one message box, and
            // Main is disposed before the constructor returns.
            Main main = new Main(new[] { "token", "admin", "0", "127.0.0.1", "port", "false" });
            Assert.Single(boxes);
            Assert.True(main.IsDisposed);
        }
    }
}

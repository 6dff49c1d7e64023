using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using SollaTra.Firmware;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Site Control > Reboot and > Firmware, from a Main connected to the stand-in site by the
    /// command-line token.
    /// </summary>
    public class FirmwareTests
    {
        static MelderiaFirmwareForm OpenFirmware(Main main, StandIn site)
        {
            Ui.Click(main, "firmwareToolStripMenuItem");
            MelderiaFirmwareForm f = main.MdiChildren.OfType<MelderiaFirmwareForm>().Single();
            Assert.True(Ui.PumpUntil(() => Names(f).Count == site.Site.FirmwareFiles.Count));
            return f;
        }

        static List<string> Names(MelderiaFirmwareForm f)
        {
            // Find with searchAllChildren true reaches the list even inside a container; the first
            // match is taken.
            return ((ListView)f.Controls.Find("lstFirmware", true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        static void Select(MelderiaFirmwareForm f, string name)
        {
            ((ListView)f.Controls.Find("lstFirmware", true)[0]).Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
        }

        [Fact]
        public void RebootRebootsTheSiteThenDisconnects()
        {
            using (StandIn site = new StandIn())
            {
                // Captured before connecting so the count can be compared exactly afterwards.
                ulong reboots = site.Site.Reboots;
                using (Main main = Ui.OpenConnected(site))
                {
                    Ui.AnswerMessageBox(DialogResult.Yes);
                    Ui.Click(main, "rebootToolStripMenuItem");
                    // The Connect menu reappears once Main has dropped the link after the reboot.
                    Assert.True(Ui.PumpUntil(() => Ui.Item(main, "connectToolStripMenuItem").Available));
                    Assert.Equal(reboots + 1, site.Site.Reboots);
                }
                // A second connection reads the count back from the status strip, showing the site
                // recorded the reboot.
                using (Main main = Ui.OpenConnected(site))
                {
                    Assert.Equal("Number of site reboots: " + (reboots + 1), Ui.Item(main, "tssNumberOfReboots").Text);
                }
            }
        }

        [Fact]
        public void FirmwareListsUploadsRemovesAndUpgrades()
        {
            // 3000 bytes that count 0 to 255 and wrap, so byte 300 is 44; a byte-for-byte
            // comparison then catches a lost or altered chunk.
            string file = Path.Combine(Path.GetTempPath(), "xrt9000-9.9.9.fir");
            File.WriteAllBytes(file, Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                MelderiaFirmwareForm f = OpenFirmware(main, site);
                // The list starts out as the site's file names, in the same order.
                Assert.Equal(site.Site.FirmwareFiles.Keys, Names(f));

                // the file the user chose in the upload's file dialog
                typeof(MelderiaFirmwareForm).GetMethod("StartUpload", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { file });
                // The upload finishes after the call returns, so the test waits for the new name
                // to show.
                Assert.True(Ui.PumpUntil(() => Names(f).Contains("xrt9000-9.9.9.fir")));
                Assert.Equal(File.ReadAllBytes(file), site.Site.FirmwareFiles["xrt9000-9.9.9.fir"]);

                Select(f, "xrt9000-2.0.7.fir");
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Press(f, "btnRemove");
                Assert.DoesNotContain("xrt9000-2.0.7.fir", Names(f));
                Assert.DoesNotContain("xrt9000-2.0.7.fir", site.Site.FirmwareFiles.Keys);

                Select(f, "xrt9000-9.9.9.fir");
                Ui.AnswerMessageBox(DialogResult.Yes);
                string shown = null;
                // Fires only once the upgrade status form enables OK, so the captured status text
                // is final before OK closes it.
                Ui.WhenShown(o => o is MelderiaFirmwareUpgradeStatus && o.Controls["btnOK"].Enabled, o =>
                {
                    shown = o.Controls["lblStatus"].Text;
                    Ui.Press(o, "btnOK");
                });
                Ui.Press(f, "btnLoad");
                // Either outcome of Main, closed or disconnected, is accepted once the upgrade has
                // started.
                Assert.True(Ui.PumpUntil(() => main.IsDisposed || Ui.Item(main, "connectToolStripMenuItem").Available));
                Assert.Equal("xrt9000-9.9.9.fir", site.Site.UpgradedTo);
                Assert.StartsWith("The site is upgrading with xrt9000-9.9.9.fir.", shown);
            }
        }

        [Fact]
        public void UpgradeToAFileThatIsNoSiteFirmwareIsRefused()
        {
            using (StandIn site = new StandIn())
            using (Main main = Ui.OpenConnected(site))
            {
                // Added before the window opens so that the list includes it.
                site.Site.FirmwareFiles["notes.txt"] = new byte[1];
                MelderiaFirmwareForm f = OpenFirmware(main, site);
                Select(f, "notes.txt");
                List<string> boxes = new List<string>();
                Ui.AnswerMessageBox(DialogResult.OK, boxes);
                Ui.Press(f, "btnLoad");
                Assert.Equal(new[] { "Error upgrading site with firmware file" }, boxes);
                Assert.Null(site.Site.UpgradedTo);
                // The refused upgrade leaves IsFirmwareUpgrade false and the site with no upgrade
                // target.
                Assert.False(f.IsFirmwareUpgrade);
            }
        }
    }
}

/*
 * Opens Main without a connection and checks its English menu and status texts and its title, then
 * clicks Help > About and reads the About dialog's texts. Each test builds Main through
 * Ui.OpenMain and disposes it when done.
 */
using System.Linq;
using System.Windows.Forms;
using XrtConfigurationTool;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainOpensWithItsMenusInEnglish()
        {
            using (Main main = Ui.OpenMain())
            {
                Assert.Equal("&Connect", Ui.Item(main, "connectToolStripMenuItem").Text);
                Assert.Equal("Not Connected", Ui.Item(main, "tssStatus").Text);
                // Collects the names, not the texts, of strip items whose text still begins with
                // "@". An empty result passes, and on failure the names show which items were
                // left.
                Assert.Empty(Ui.Items(main).Where(i => i.Text.StartsWith("@")).Select(i => i.Name));
                Assert.Contains(main.VERSION, main.Text);
            }
        }

        [Fact]
        public void HelpAboutShowsTheVersion()
        {
            using (Main main = Ui.OpenMain())
            {
                string shown = null;
                // The timer handler runs once the About dialog is visible. It joins every
                // control's text and closes the dialog, so the click below returns before the
                // assertions read `shown`.
                Ui.WhenShown<AboutForm>(f =>
                {
                    shown = string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text));
                    f.Close();
                });
                Ui.Click(main, "aboutToolStripMenuItem");
                Assert.Contains("XRT 9000 Configuration Tool", shown);
                Assert.Contains("Version " + main.VERSION, shown);
            }
        }
    }
}

// Placeholders for the windows Main opens that are not in the build yet: each holds only the
// constructor and members Main uses. The issue that brings in a window deletes its entry here.
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.UserRole;

namespace SollaTra.MultiSite
{
    public class MelderiaMultiSiteConfigForm : Form
    {
        public ToolStrip ChildToolStrip = new ToolStrip();
        public ToolStripTextBox ChildSearchBox = new ToolStripTextBox();
        public ListView ChildListUsers = new ListView();
        public bool IsRebootNeeded;
        public bool IsDisconnectNeeded;
        public MelderiaMultiSiteConfigForm(MelderiaConnection c, UserRolesEnum role, MelderiaConfig config) { }
        public bool LiveSearch(string text) { return false; }
    }
}

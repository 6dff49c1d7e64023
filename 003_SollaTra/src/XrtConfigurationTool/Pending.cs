// Placeholders for the windows Main opens that are not in the build yet: each holds only the
// constructor and members Main uses. The issue that brings in a window deletes its entry here.
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.UserRole;

namespace SollaTra
{
    public class FrmChangePassword : Form
    {
        public bool IsSuccessfulChange;
        public EchoConnectorLoginCredentials NewLoginCredentials;
        public FrmChangePassword(MelderiaConnection con, EchoConnectorLoginCredentials loginCredentials) { }
    }
}

namespace SollaTra.UserReg
{
    public class UserRegForm : Form, IForceClose
    {
        public ToolStrip ChildToolStrip = new ToolStrip();
        public ToolStripTextBox ChildSearchBox = new ToolStripTextBox();
        public DataGridView ChildListUsers = new DataGridView();
        public UserRegForm(MelderiaConnection c, long version) { }
        public bool LiveSearch(string text) { return false; }
        public void ForceClose() { Close(); }
    }
}

namespace SollaTra.MelderiaDateTime
{
    public class DateTimeForm : Form
    {
        public DateTimeForm(MelderiaConnection c) { }
    }
}

namespace SollaTra.Reboot
{
    public class FrmRebootStatus : Form
    {
        public bool IsRebootSuccessful;
        public FrmRebootStatus(MelderiaConnection c) { }
    }
}

namespace SollaTra.Firmware
{
    public class MelderiaFirmwareUpgradeStatus : Form
    {
        public bool IsUpgradeSuccessful;
        public MelderiaFirmwareUpgradeStatus(MelderiaConnection c, string fileName, MelderiaConfig config) { }
    }
}

namespace SollaTra.SiteStatus
{
    public class MelderiaSiteStatus : Form
    {
        public MelderiaSiteStatus(MelderiaConnection c, int siteId) { }
    }
}

namespace SollaTra.EventLogViewer
{
    public class NewEventViewer : Form
    {
        public NewEventViewer(MelderiaConnection con, UserRolesEnum role, string myPath, string tempPath, MelderiaConfig config) { }
    }
}

namespace XrtConfigurationTool.Config
{
    public class XrtConfigForm : Form
    {
        public bool rebootNeeded;
        public XrtConfigForm(MelderiaConnection c, bool showAdvancedTab) { }
    }

    public class XrtMelderiaNetConfigForm : Form
    {
        public bool disconnect;
        public XrtMelderiaNetConfigForm(MelderiaConnection c) { }
    }
}

namespace XrtConfigurationTool.Backup
{
    public class XrtBackupStatus : Form
    {
        public bool rebootNeeded;
        public XrtBackupStatus(MelderiaConnection c, string defaultOutputPath) { }
    }
}

namespace XrtConfigurationTool.Firmware
{
    public class XrtFirmwareForm : Form
    {
        public bool IsFirmwareUpgrade;
        public string FirmwareUpgradeFileName;
        public XrtFirmwareForm(MelderiaConnection c) { }
    }
}

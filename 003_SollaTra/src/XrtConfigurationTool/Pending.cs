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

namespace SollaTra.MelderiaDateTime
{
    public class DateTimeForm : Form
    {
        public DateTimeForm(MelderiaConnection c) { }
    }
}

namespace SollaTra.SiteStatus
{
    public class MelderiaSiteStatus : Form
    {
        public MelderiaSiteStatus(MelderiaConnection c, int siteId) { }
    }
}

namespace XrtConfigurationTool.Config
{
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

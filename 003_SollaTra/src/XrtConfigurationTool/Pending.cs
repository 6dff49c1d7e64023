// Placeholders for the windows Main opens that are not in the build yet: each holds only the
// constructor and members Main uses. The issue that brings in a window deletes its entry here.
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using NnmMessaging.UserRole;

namespace XrtConfigurationTool.Backup
{
    public class XrtBackupStatus : Form
    {
        public bool rebootNeeded;
        public XrtBackupStatus(MelderiaConnection c, string defaultOutputPath) { }
    }
}

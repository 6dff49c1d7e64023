/*
 * Declares the fields and constants of a partial Windows Forms window that also implements
 * IForceClose, and handles its cleanup. The constants hold column names and record-type text, and
 * the control fields reference its panels, text boxes, check boxes, menus and tool strip. The
 * remaining fields hold a messaging connection, three record objects, per-kind totals, a DataTable
 * with a DataView over it, and flags for search, refresh, save clicks, select-all and a file
 * transfer's progress. Dispose releases the component container, then takes the search text box
 * out of whichever tool strip holds it and disposes it, before the base form disposes.
 */
#region LibraryReferences
using System;
using System.ComponentModel;
using System.IO;

using System.Windows.Forms;
using System.Data;
using NnmMessaging.Connections;
#endregion

#region LibraryQualifications
using TextBox=System.Windows.Forms.TextBox;
#endregion

namespace SollaTra.UserReg
{
    /// <summary>
    /// Windows form to display users.
    /// </summary>
    public partial class UserRegForm : Form, IForceClose
    {

        #region Constants

        /// <summary>
        /// Column names in datatable and datagrid
        /// </summary>
        const int DEFAULT_PRIORITY = 1;
        /// <summary>
        /// The three display texts for the kinds of record the form handles, kept beside the column
        /// names so every label for a kind comes from one place.
        /// </summary>
        const string SU_TEXT = "User";
        const string GROUP_TEXT = "Group";
        const string MULTI_TEXT = "Multigroup";
        /// <summary>
        /// Every DataTable column is looked up by string, so renaming any of these constants
        /// changes the column name itself; a lookup made with a literal that is not routed through
        /// the constant would then find no match.
        /// </summary>
        const string COL_KEY = "Key";
        const string COL_KEY_TYPE = "KeyType";
        const string COL_RECORD_TYPE = "Record Type";
        const string COL_ID = "ID";
        const string COL_ALIAS = "Alias";
        const string COL_PRIORITY = "Priority";
        const string COL_STATUS = "Status";
        const string COL_SERIAL_NUMBER = "Serial Number";
        const string COL_MULTIGROUP_ID = "Multigroup ID";
        const string COL_NOTES = "Notes";
        /// <summary>
        /// These three names are ordinary column names like the rest; DataTable finds a column by
        /// exact case first and falls back to a case-insensitive match, so two names differing only
        /// in case would be ambiguous.
        /// </summary>
        const string COL_HIDDEN_ID = "Hidden ID";
        const string COL_HIDDEN_MULTIGROUP_ID = "Hidden Multigroup ID";
        /// <summary>
        /// A column name for a timestamp, separate from isClickSaveButton and
        /// lastClickedSaveBtnTime below, which keep save-click state on the form itself.
        /// </summary>
        const string COL_HIDDEN_SAVEDBUTTON_TIMESTAMP = "Hidden Save button track timestamp";

        #endregion Constants

        #region Data

        /// <summary>
        /// Designer container for non-visual components; it may never be created, which is why
        /// Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Controls
        /// <summary>
        /// Control references in designer style; generic names such as label6 or groupBox1 are kept
        /// as they stand.
        /// </summary>
        private Panel pnlUserSelect;
        private Panel pnlWaiting;
        private Label lblDownloading;
        private ProgressBar pbDownloading;
        private Panel pnlUserDetails;
        private Button btnUserDelete;
        private Button btnUserSave;
        private GroupBox groupBox1;
        private Label label6;
        private TextBox txtUserMultigroupId;
        private Label label4;
        private TextBox txtEsn;
        private TextBox txtUserAlias;
        private Label label2;
        private Label label3;
        private TextBox txtUserId;
        private Panel pnlGroupDetails;
        private Button btnGroupDelete;
        private Button btnGroupSave;
        private GroupBox groupBox2;
        private Label label10;
        private TextBox txtGroupNotes;
        private TextBox txtGroupAlias;
        private Label label11;
        private Label label12;
        private TextBox txtGroupId;
        /// <summary>
        /// An ErrorProvider shows an icon beside a control for which an error text has been set,
        /// and clears it when that text is set empty.
        /// </summary>
        private ErrorProvider userRegError;
        private CheckBox cbEr;
        private CheckBox cbEi;
        private CheckBox cbDr;
        private CheckBox cbDi;
        private CheckBox cbRmr;
        private CheckBox cbRmi;
        private CheckBox cbRci;
        private CheckBox cbCai;
        private CheckBox cbMci;
        private CheckBox cbPcr;
        private CheckBox cbPci;
        private CheckBox cbSwt;
        private CheckBox cbSwa;
        private CheckBox cbText;
        private CheckBox cbGps;
        /// <summary>
        /// Priority chooser for the user detail panel; the group and multigroup panels each have
        /// their own combo box further down.
        /// </summary>
        private ComboBox cmbPriority;
        private Label label8;
        private Label label15;
        private Label label14;
        private Label label13;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Status-bar labels that sit next to the totalUsers, totalGroups and totalMultiGroups
        /// counters declared below.
        /// </summary>
        private ToolStripStatusLabel lblTotalUsers;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblTotalGroups;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem newToolStripMenuItem2;
        private ToolStripMenuItem saveToolStripMenuItem2;
        private ToolStripMenuItem deleteToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem findToolStripMenuItem2;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnNewUser;
        private ToolStripButton tsbtnSave;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbtnDelete;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbtnFind;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtSearch;
        private ToolStripButton tsbtnClearSearch;
        private ComboBox cmbGroupPriority;
        private Label label7;
        private Button btnGenID;
        private CheckBox cbSelectAll;
        private Panel pnlMultiGroup;
        private GroupBox groupBox3;
        private Button btnMultiGenId;
        private Button btnMultiDelete;
        private Button btnMultiSave;
        private ComboBox cmbMultiPriority;
        private Label label16;
        private Label label17;
        private TextBox txtMultiNotes;
        private TextBox txtMultiAlias;
        private Label label18;
        private Label label19;
        private TextBox txtMultiGroupId;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel lblTotalMultiGroups;
        private ToolStripButton tsbtnNewGroup;
        private ToolStripButton tsbtnNewMultiGroup;
        private Label label21;
        private Label label20;
        private GroupBox gbUserStatus;
        private Button btnUserStatusDisable;
        private Button btnUserStatusEnable;
        private GroupBox gbGroupStatus;
        private Button btnGroupStatusDisable;
        private Button btnGroupStatusEnable;
        private GroupBox gbMultiGroupStatus;
        private Button btnMultiGroupStatusDisable;
        private Button btnMultiGroupStatusEnable;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label9;
        private FlowLayoutPanel flowLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel4;
        private FlowLayoutPanel flowLayoutPanel5;
        private FlowLayoutPanel flowLayoutPanel6;
        private FlowLayoutPanel flowLayoutPanel7;
        private FlowLayoutPanel flowLayoutPanel8;
        private FlowLayoutPanel flowLayoutPanel9;
        private FlowLayoutPanel flowLayoutPanel10;
        private FlowLayoutPanel flowLayoutPanel11;
        private FlowLayoutPanel flowLayoutPanel12;
        private FlowLayoutPanel flowLayoutPanel13;
        private FlowLayoutPanel flowLayoutPanel14;
        private FlowLayoutPanel flowLayoutPanel15;
        private Label label1;
        private TextBox txtUserNotes;
        private SplitContainer splitContainer1;
        private Button btnCancelUser;
        private Button btnCancelGroup;
        private Button btnCancelMultigroup;
        private DataGridView dgvUsers;
        private CheckBox cbEmi;
        /// <summary>
        /// A ToolStripSplitButton raises its ButtonClick for the main part and opens a drop-down
        /// from the arrow part, so the two parts can act differently.
        /// </summary>
        private ToolStripSplitButton btnRefreshList;
        private GroupBox gbEmergencySettings;
        /// <summary>
        /// RadioButtons that share one container are mutually exclusive, so exactly one of these
        /// three can be checked at a time once any is set.
        /// </summary>
        private RadioButton rbEmergencyRevertUseMultigroup;
        private RadioButton rbEmergencyRevertUse;
        private RadioButton rbEmergencyRevertNone;
        private TextBox txtUserEmergencyRevertGroup;
        private GroupBox gbMultigroupSettings;
        /// <summary>
        /// The two options form a separate exclusive pair inside their own group box.
        /// </summary>
        private RadioButton rbMultigroupIdUse;
        private RadioButton rbMultigroupIdNone;
        private Panel panel1;
        private Splitter splUser;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem userToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem groupToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem1;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem findToolStripMenuItem1;
        private ToolStripMenuItem multiGroupToolStripMenuItem;
        private ToolStripMenuItem newMultiToolStripMenuItem;
        private ToolStripMenuItem saveMultiToolStripMenuItem;
        private ToolStripMenuItem deleteMultiToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem findMultiToolStripMenuItem;
        #endregion

        // The connection to use to obtain data.
        private NnmMessaging.Connections.MelderiaConnection c = null;

        /// <summary>
        /// The records open in the three detail panels; each starts null, meaning none is loaded.
        /// </summary>
        private NnmMessaging.MelderiaSu user = null;
        private NnmMessaging.MelderiaGroup group = null;
        private NnmMessaging.MelderiaPrimaryGroup multiGroup = null;

        // Total number of users and groups.
        private int totalUsers = 0;
        /// <summary>
        /// Totals start at zero and hold no count until code sets them.
        /// </summary>
        private int totalGroups = 0;
        private int totalMultiGroups = 0;

        // This stores the users.
        private DataTable dtUsers = new DataTable();

        // This is the view we're using on the underlying dataset.  It may have
        // been filtered for a specific search string.
        private DataView dvUsers = null;

        //This is the flag used to know whether to search or not when the refresh button is clicked in the Search box
        private bool disableSearch = false;

       // This is used for local transactions.
        private NnmTrans trans = null;

        /// <summary>
        /// Record-status labels start null and must be created before use, since they are not among
        /// the controls declared above.
        /// </summary>
        private RecordStatusLabel lblUserRecordStatus = null;
        private RecordStatusLabel lblGroupRecordStatus = null;
        private RecordStatusLabel lblMultiGroupRecordStatus = null;

        // True if we should disable the interpreting value change on select all check box.
        private bool disableSelectAll = false;

        #region File transfer stuff
        /// <summary>
        /// Transfer progress state: byte and packet counters and the expected length start at zero,
        /// and updatingProgressBar stays false until set.
        /// </summary>
        NnmMessaging.FileXfer.FileTransfer fileTransfer = null;
        int totalBytesRecd = 0;
        int totalPacketsRecd = 0;
        int fileLen = 0;
        bool updatingProgressBar = false;
        /// <summary>
        /// Public so that code outside the form can set it.
        /// </summary>
        public bool cancelUpdateListView = false;
        #endregion
        
        //an workaround solution for enable and disable button sends going out to the network at the same time
        public bool ignoreSendDisableCommand = false;

        #endregion Data

        /// <summary>
        /// Search, refresh and save-click flags start false; lastClickedSaveBtnTime starts at zero,
        /// which means no save click has been recorded.
        /// </summary>
        private bool isSearch = false;
        private bool isRefresh = false;
        private bool isClickSaveButton = false;
        private double lastClickedSaveBtnTime = 0;
        /// <summary>
        /// The sort direction starts ascending.
        /// </summary>
        private CustomSortDirection csd = CustomSortDirection.ASC;

        /// <summary>
        /// Clean up our resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, so managed objects are touched
            // only then and never from the finalizer path.
            if(disposing)
            {
                // components is created only when the form has non-visual components, so it can be
                // null here.
                if(components != null)
                    components.Dispose();
                // Mono disposes the window before Main's FormClosed handler reverts the merge, and a
                // box disposed in Main's strip would stay there, so it leaves its strip first. Mono
                // also leaves a tool strip's items to the finalizer, where a text box crashes the
                // program as it ends.
                if (txtSearch.GetCurrentParent() != null)
                {
                    // GetCurrentParent gives the strip currently holding the box, which may not be
                    // the form's own toolStrip1; removing it from that strip's Items keeps the
                    // disposed box out of another window's strip.
                    txtSearch.GetCurrentParent().Items.Remove(txtSearch);
                }
                // Disposed directly because, once removed from its strip, no container will
                // dispose it.
                txtSearch.Dispose();
            }
            // Called last so the form's own controls and handle are released only after the search
            // box has left its strip.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts false: the form is not closing until code sets it.
        /// </summary>
        private bool isClosing = false;
    }
}

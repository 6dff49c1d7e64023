/*
 * Load fills the list with each archived file's name and size. Open and Delete are enabled only
 * while a file is selected, and a double-click acts like Open. Open stores the selected name in
 * fileName and closes with OK. Delete asks for confirmation, removes the file through
 * EventArchiver and reloads the list.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// Lists the event logs archived by EventArchiver; the one opened is left in fileName, a bare
    /// file name inside EventArchiver.eventArchiveFolder.
    /// </summary>
    public partial class EventFileManager : Form
    {
        public string fileName = "";

        public EventFileManager()
        {
            InitializeComponent();
        }

        private void EventFileManager_Load(object sender, EventArgs e)
        {
            LoadFileList();
        }

        private void LoadFileList()
        {
            lvFiles.Items.Clear();
            // Only the bare file name is shown and passed to GetFileSize and RemoveFromDisk.
            foreach (string path in EventArchiver.GetAllFileNames())
            {
                string name = Path.GetFileName(path);
                ListViewItem item = new ListViewItem(name);
                // N0 groups thousands without decimals, e.g. 1234567 gives "1,234,567 Bytes" under
                // an English culture.
                item.SubItems.Add(String.Format("{0:N0} Bytes", EventArchiver.GetFileSize(name)));
                lvFiles.Items.Add(item);
            }
            // The rebuilt list has no selection, so both buttons wait for the next pick.
            btnOpen.Enabled = false;
            btnDelete.Enabled = false;
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOpen.Enabled = lvFiles.SelectedItems.Count > 0;
            btnDelete.Enabled = btnOpen.Enabled;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Also reached by double-click, which can fire with nothing selected.
            if (lvFiles.SelectedItems.Count > 0)
            {
                fileName = lvFiles.SelectedItems[0].Text;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvFiles.SelectedItems.Count > 0 &&
                MessageBox.Show(this, "Are you sure you want to delete " + lvFiles.SelectedItems[0].Text + "?", "Warning!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                EventArchiver.RemoveFromDisk(lvFiles.SelectedItems[0].Text);
                LoadFileList();
            }
        }
    }
}

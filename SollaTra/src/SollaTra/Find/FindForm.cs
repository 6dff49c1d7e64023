using System;
using System.Windows.Forms;

namespace SollaTra.Find
{
    /// <summary>
    /// Asks for the id of a record. The user registration form searches its list for the id
    /// typed here when the dialog closes with OK.
    /// </summary>
    public partial class FindForm : Form
    {
        /// <summary>
        /// The id typed, trimmed; set when the dialog closes with OK.
        /// </summary>
        public string id = "";

        public FindForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            id = txtId.Text.Trim();
        }
    }
}

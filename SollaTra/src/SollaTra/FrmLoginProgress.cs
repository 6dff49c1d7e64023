using System;
using System.Windows.Forms;
using static NnmMessaging.Translator;

namespace SollaTra
{
    /// <summary>
    /// Shown once the site has accepted the login, while the main window loads the site's
    /// details: it closes itself as soon as it is on screen, and the main window loads the
    /// details from its FormClosed handler, before the dialog leaves the screen.
    /// </summary>
    public partial class FrmLoginProgress : Form
    {
        public FrmLoginProgress()
        {
            InitializeComponent();
        }

        private void FrmLoginProgress_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }

        private void FrmLoginProgress_Shown(object sender, EventArgs e)
        {
            Refresh();
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Shows the program's name and version. On Load the texts are translated, then the version label
 * is filled by formatting a translated pattern with main.VERSION.
 */
using System;
using System.Windows.Forms;
using static NnmMessaging.Translator;

namespace XrtConfigurationTool
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public partial class AboutForm : Form
    {
        private Main main;

        public AboutForm(Main main)
        {
            InitializeComponent();
            this.main = main;
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
            lblVersion.Text = String.Format(Lang.Get("@AboutForm_KEY_1"), main.VERSION);
        }
    }
}

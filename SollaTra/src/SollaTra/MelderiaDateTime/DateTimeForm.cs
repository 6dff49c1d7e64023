/*
 * Reads the site's date and time when the form is shown and on refresh, and sets it from the
 * picker. Both directions use NnmTimeSet.TIME_FORMAT with the invariant culture, so the string
 * sent and the string parsed have the same shape. After a set is acknowledged, the time is read
 * back, so the form shows what the site now holds.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NnmMessaging;
using NnmMessaging.Connections;
using static NnmMessaging.Translator;

namespace SollaTra.MelderiaDateTime
{
    /// <summary>
    /// Settings > Date & Time: shows the site's date and time (NnmTimeGet) and sets it
    /// (NnmTimeSet, answered by NnmAck).
    /// </summary>
    public partial class DateTimeForm : Form
    {
        private MelderiaConnection con;

        public DateTimeForm(MelderiaConnection con)
        {
            InitializeComponent();
            this.con = con;
            // The picker displays the same format that is sent and parsed.
            dtpNewTime.CustomFormat = NnmTimeSet.TIME_FORMAT;
        }

        /// <summary>
        /// Shows the site's time string as it came, and puts it in the picker when it parses.
        /// </summary>
        private void LoadSiteTime()
        {
            NnmTrans t = new NnmTrans(con);
            // Any reply that is not an NnmTimeReturn, null included, becomes null here and shows
            // the error.
            NnmTimeReturn ret = t.SendWait(new NnmTimeGet()) as NnmTimeReturn;
            if (ret == null)
            {
                MessageBox.Show(this, Lang.Get("@DateTimeForm_KEY_1"));
                return;
            }
            txtSiteTime.Text = ret.TimeString;
            DateTime siteTime;
            // If the string does not match the format, the picker keeps its previous value while
            // the text box still shows the string as received.
            if (DateTime.TryParseExact(ret.TimeString, NnmTimeSet.TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out siteTime))
            {
                dtpNewTime.Value = siteTime;
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            NnmTimeSet set = new NnmTimeSet();
            // The invariant culture keeps separators and digits in the format's shape whatever the
            // local culture.
            set.TimeString = dtpNewTime.Value.ToString(NnmTimeSet.TIME_FORMAT, CultureInfo.InvariantCulture);
            NnmTrans t = new NnmTrans(con);
            MelderiaNetMsg ret = t.SendWait(set);
            if (ret is NnmAck)
            {
                LoadSiteTime();
            }
            else if (ret is NnmNak)
            {
                MessageBox.Show(this, string.Format(Lang.Get("@DateTimeForm_KEY_2"), ((NnmNak)ret).NakReason.Description()));
            }
            else
            {
                // Any other reply, null included, gets the same message as a failed read.
                MessageBox.Show(this, Lang.Get("@DateTimeForm_KEY_1"));
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSiteTime();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DateTimeForm_Load(object sender, EventArgs e)
        {
            Lang.Translate(this);
        }

        private void DateTimeForm_Shown(object sender, EventArgs e)
        {
            LoadSiteTime();
        }
    }
}

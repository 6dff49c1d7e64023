using System.Windows.Forms;

namespace XrtConfigurationTool.FormUtil
{
    /// <summary>
    /// A list view column that remembers the direction it was last sorted in.
    /// </summary>
    public class ColHeader : ColumnHeader
    {
        public bool ascending;

        public ColHeader(string text, int width, HorizontalAlignment align, bool asc)
        {
            this.Text = text;
            this.Width = width;
            this.TextAlign = align;
            this.ascending = asc;
        }
    }
}
